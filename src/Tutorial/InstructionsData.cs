/*
 * Holds tutorial instruction entries and the prefab that displays them, as an asset created from
 * the editor menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Garsara.Tutorial {
	[System.Serializable]
	public class Instruction {
		public string key;
		public string text;
		public bool pauseGame;
		public bool showOnce;
		public bool showAgain;

		public Instruction(string key, string text, bool pauseGame, bool showOnce) {
			this.key = key;
			this.text = text;
			this.pauseGame = pauseGame;
			this.showOnce = showOnce;
			// New instructions always start with showAgain set; only the other flags come from the
			// arguments.
			this.showAgain = true;
		}
	}

	[CreateAssetMenu(fileName = "Instructions", menuName = "Create Instructions")]
	[System.Serializable]
	public class InstructionData : ScriptableObject {
		public List<Instruction> instructions = new List<Instruction>();
		public GameObject prefab;

		public GameObject SpawnPrefab() {
			// Each call creates a new copy of the prefab.
			return Instantiate(prefab);
		}
	}
}
