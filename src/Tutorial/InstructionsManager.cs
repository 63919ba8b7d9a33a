/*
 * Spawns the instruction prefab on the first CallInstruction call and keeps it for later calls.
 */
using UnityEngine;

namespace Garsara.Tutorial {
	public class InstructionsManager : MonoBehaviour {
		public InstructionData data;

		GameObject instructionsObject;

		public void CallInstruction(string key) {
			if (instructionsObject == null)
				instructionsObject = data.SpawnPrefab();
		}
	}
}
