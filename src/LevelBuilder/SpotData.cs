/*
 * Asset for one spot within a location: a link back to its LocationData, an icon, the player's
 * start x (read by SetStartPosition), a store identifier, a premium flag, a description, advice
 * lines and environment prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Garsara.LevelBuilder {
	[CreateAssetMenu(fileName = "New Spot", menuName = "Level Builder/New Spot", order = 1)]
	public class SpotData : ScriptableObject {
		public LocationData location;
		public Sprite icon;
		public float playerStartX;
		public string storeId = string.Empty;
		public bool isPremium = true;
		[TextArea] public string description = string.Empty;
		[TextArea] public List<string> advice = new List<string>();
		public List<GameObject> environmentObjects = new List<GameObject>();
	}
}
