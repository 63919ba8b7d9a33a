/*
 * Asset listing one environment zone's prefabs: optional ground and water, and structures that
 * EnvironmentController instantiates in list order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Garsara.LevelBuilder {
	[CreateAssetMenu(fileName = "New Zone", menuName = "Level Builder/New Zone", order = 0)]
	[System.Serializable]
	public class EnvironmentZone : ScriptableObject {
		public GameObject groundPrefab;
		public GameObject waterPrefab;
		public List<GameObject> structureObjects;
	}
}
