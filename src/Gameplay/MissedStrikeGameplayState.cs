/*
 * Reports a missed hook set with a short message, a sound and the "missed" event, then moves to
 * the resume-trolling state one frame later.
 */
using Garsara.Audio;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Gameplay {

    public class MissedStrikeGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            DialogText.instance.DisplayText("Missed!", 0.75f);
            AudioController.instance.PlaySound("MissedHookset");
            owner.TriggerGameEvent("missed");
            StartCoroutine(Resume());
        }

        private System.Collections.IEnumerator Resume() {
            // Waiting a frame keeps the state change out of Enter itself.
            yield return null;
            owner.ChangeState<ResumeTrollingGameplayState>();
        }
    }
}
