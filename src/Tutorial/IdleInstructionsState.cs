/*
 * Idle tutorial state: clears the text and marks the controller ready. It then shows the first
 * queued instruction a frame later, or hides the popup when the queue is empty.
 */
using UnityEngine;
using System.Collections;

namespace Garsara.Tutorial {
	public class IdleInstructionsState : InstructionsState {
		public override void Enter() {
			base.Enter();
			controller.UpdateText(string.Empty);
			controller.isInstructionReady = true;
			if (controller.keyQ.Count > 0) {
				Debug.Log("Loading instruction " + controller.keyQ[0]);
				StartCoroutine(NextKey(controller.keyQ[0]));
			}
			else {
				controller.popup.SetActive(false);
			}
		}

		IEnumerator NextKey(int key) {
			yield return null;
			// Because the controller is ready, this switches straight to ShowInstructionsState;
			// the key is removed from the queue only afterwards.
			controller.Key = key;
			controller.keyQ.RemoveAt(0);
		}
	}
}
