/*
 * Handles a snagged lure by playing the fail sound, stopping the boat and resetting the rod. It
 * shows a retying message for five seconds and then resumes trolling. It also sets tutorial keys
 * and counts snags on the controller.
 */
using Garsara.Audio;
using Garsara.Common;
using Garsara.Tutorial;
using UnityEngine;

namespace Garsara.Gameplay {

    public class SnagGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            AudioController.instance.PlaySingle(owner.failSound);
            owner.StopBoat();
            owner.AnimateRod("reset");
            owner.TriggerGameEvent("snagged");
            StartCoroutine(SnagHold(1));

            Instructions.instance.Key = 7;
            // snagCount rises only while it is 3 or below, so it stops at 4, and key 28 is set
            // once, on the third snag.
            if (owner.snagCount <= 3) {
                owner.snagCount++;

                if (owner.snagCount == 3) {
                    Instructions.instance.Key = 28;
                }
            }
        }

        public override void Exit() {
            base.Exit();

        }

        private System.Collections.IEnumerator SnagHold(int count) {
            string txt = "Snagged - Retying\n";
            string dots = string.Empty;

            for (int i = 0; i < count; i++) {
                dots += "<b>.</b>";
            }
            txt += dots;

            // Counts 1 to 5 show one to five dots, a second apart, and each call starts the next;
            // count 6 resumes trolling.
            if (count <= 5) {
                DialogText.instance.DisplayText(txt, 1.0f);
                yield return new WaitForSeconds(1.0f);
                StartCoroutine(SnagHold(count + 1));
            } else {
                owner.ResumeTrolling();
                yield return false;
            }
        }
    }
}
