/*
 * Static player x and check interval shared with EnvironmentController, plus the PlayArea pair of
 * left and right edges.
 */
using TMPro;
using UnityEngine;

namespace Garsara.LevelBuilder {
	public static class EnvironmentData {
		public static float playerX;
		public static float checkTime = 1.5f;
	}

	[System.Serializable]
	internal struct PlayArea {
		public float left;
		public float right;

		public PlayArea(float left, float right) {
			this.left = left;
			this.right = right;
		}
	}
}
