/*
 * On wake, sets the sibling Water component's mode from the quality level: level 2 gets reflective
 * water, and every other level gets simple water.
 */
using UnityEngine;
using UnityStandardAssets.Water;

namespace Garsara.Gameplay {
	[RequireComponent(typeof(Water))]
	public class WaterQuality : MonoBehaviour {
		void Awake() {
			int level = QualitySettings.GetQualityLevel();
			Water myWater = GetComponent<Water>();

			switch (level) {
				default:
					myWater.waterMode = Water.WaterMode.Simple;
					break;
				case 2:
					myWater.waterMode = Water.WaterMode.Reflective;
					break;
			}
		}
	}
}
