/*
 * First tutorial state: clears and hides the popup, then builds isNewKey from the saved
 * InstructionKeys string, one character per instruction. The component is destroyed once it is
 * exited.
 */
using UnityEngine;

namespace Garsara.Tutorial {
	public class InitInstructionsState : InstructionsState {
		public override void Enter() {
			base.Enter();
			controller.UpdateText(string.Empty);
			controller.popup.SetActive(false);

			LoadKeys();
		}

		public override void Exit() {
			base.Exit();

			Destroy(this);
		}

		void LoadKeys() {
			if (PlayerPrefs.HasKey("InstructionKeys")) {
				controller.isNewKey = new bool[controller.instructions.Length];
				// Example: a saved "10" with four instructions gives true, false, true, true,
				// because entries past the string's end count as new.
				char[] data = PlayerPrefs.GetString("InstructionKeys").ToCharArray();
				for (int i = 0; i < controller.isNewKey.Length; i++) {
					if (i >= data.Length)
						controller.isNewKey[i] = true;
					else
						controller.isNewKey[i] = (data[i] == '1');
				}
				Debug.Log("Tips loaded: " + PlayerPrefs.GetString("InstructionKeys"));
			}
			else {
				// With no save, every instruction is flagged as new.
				controller.isNewKey = new bool[controller.instructions.Length];
				for (int i = 0; i < controller.instructions.Length; i++) {
					controller.isNewKey[i] = true;
				}
				Debug.Log("No instruction saves detected. Marking all as new.");
			}
		}
		
	}
}
