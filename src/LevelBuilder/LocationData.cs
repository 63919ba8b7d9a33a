/*
 * Asset describing a location: icon, store identifier, premium flag, description text and the
 * SpotData entries it contains.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Garsara.LevelBuilder {
	[CreateAssetMenu(fileName = "New Location", menuName = "Level Builder/New Location", order = 0)]
	public class LocationData : ScriptableObject {
		public Sprite icon;
		public string storeId = string.Empty;
		public bool isPremium = true;
		[TextArea] public string description = string.Empty;
		public List<SpotData> spots = new List<SpotData>();
	}
}
