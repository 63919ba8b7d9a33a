/*
 * Serializable record of a box zone: position, width, height and depth, plus a rotation with a
 * flag to override it.
 */
using UnityEngine;

namespace Garsara.LevelBuilder {
	[System.Serializable]
	public class ColliderZone {
		public Vector3 location;
		public float width;
		public float height;
		public float depth;
		public bool overrideRotation;
		public Quaternion rotation;
	}
}
