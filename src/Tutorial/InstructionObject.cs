/*
 * Serializable tutorial entry: the message text and whether showing it pauses the game.
 */
using UnityEngine;

namespace Garsara.Tutorial {
	[System.Serializable]
	public class InstructionObject  {
		[TextArea]
		public string text = string.Empty;
		public bool pauseGame;
	}
}
