using UnityEngine;

namespace Garsara.Tutorial {
	public class InstructionsManager : MonoBehaviour {
		public InstructionData data;

		GameObject obj;

		/// <summary>
		/// Spawns the prefab on the first call and keeps it afterwards.
		/// </summary>
		public void CallInstruction(string key) {
			if (obj == null)
				obj = data.SpawnPrefab();
		}
	}
}
