/*
 * Displays the instruction at controller.Key. Out-of-range or already-read keys go to the idle
 * state a frame later; otherwise the popup shows the text and may pause time. On exit, an unread
 * instruction is marked read, the flags are saved to PlayerPrefs as a string of 1s and 0s, and the
 * previous time scale is restored.
 */
using System.Collections;
using UnityEngine;

namespace Garsara.Tutorial {
	public class ShowInstructionsState : InstructionsState {
		float prevTimeScale = 1f;

		public override void Enter() {
			base.Enter();
			Debug.Log(string.Format("Instruction #{0} called", controller.Key));
			if (controller.Key >= controller.instructions.Length || controller.Key < 0) {
				Debug.LogError("Instruction key out of range");
				// Deferring by a frame keeps the state change out of this Enter call.
				StartCoroutine(GoIdle());
				return;
			}
			else if (!controller.isNewKey[controller.Key]) {
				StartCoroutine(GoIdle());
				return;
			}

			controller.popup.SetActive(true);
			if (controller.instructions[controller.Key].pauseGame) {
				// The current scale is saved so Exit can restore it, for example back to 1 after
				// pausing to 0.
				prevTimeScale = Time.timeScale;
				Time.timeScale = 0f;
			}

			// Turns literal backslash-n sequences in the text into real line breaks.
			string msg = controller.instructions[controller.Key].text.Replace("\\n", "\n");
			controller.UpdateText(msg);
		}

		IEnumerator GoIdle() {
			yield return null;
			controller.ChangeState<IdleInstructionsState>();
		}

		public override void Exit() {
			base.Exit();

			if (controller.Key >= 0 && controller.Key < controller.isNewKey.Length && controller.isNewKey[controller.Key]) {
				SetAndSave();
			}

			// Also runs for skipped keys, where prevTimeScale still holds its last saved value or
			// 1.
			Time.timeScale = prevTimeScale;
		}

		void SetAndSave() {
			controller.isNewKey[controller.Key] = false;
			string saveData = string.Empty;
			for (int i = 0; i < controller.isNewKey.Length; i++) {
				// Example: flags true, false, true are saved as "101".
				saveData += (controller.isNewKey[i]) ? "1" : "0";
			}
			PlayerPrefs.SetString("InstructionKeys", saveData);
			PlayerPrefs.Save();
			Debug.Log(string.Format("Tip #{0} has been read. New values: {1}", controller.Key, saveData));

			controller.ChangeState<IdleInstructionsState>();
		}
	}
}
