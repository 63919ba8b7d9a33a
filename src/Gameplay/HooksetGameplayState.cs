/*
 * Entering this state raises "setHook" and plays the hookset sound. After a short delay it moves
 * on either to the fight or straight to the catch.
 */
using Garsara.Audio;
using Garsara.Common;
using Garsara.Scores;
using UnityEngine;

namespace Garsara.Gameplay {

    public class HooksetGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            HookSet();
        }

        public void HookSet() {
            owner.TriggerGameEvent("setHook");
            Debug.Log(string.Format("Successful hook set on {0} lb {1}", owner.CurrentFish.Weight, owner.CurrentFish.Species));
            AudioController.instance.PlaySound("Hookset");

            // Professional and higher go into a tension fight. Lower difficulties land the fish
            // directly after 0.4 seconds.
            if (TournamentData.instance.Difficulty >= Difficulty.Professional) {
                StartCoroutine(StartFight(0.2f));
            } else {
                StartCoroutine(FishCaught(0.4f));
            }
        }

        private System.Collections.IEnumerator StartFight(float delay) {
            yield return new WaitForSeconds(delay);
            // The fish is marked hooked before the fight state starts, so its energy begins to
            // drain from the first fight frame.
            owner.CurrentFish.Hooked = true;
            owner.ChangeState<FightGameplayState>();
        }

        private System.Collections.IEnumerator FishCaught(float delay) {
            yield return new WaitForSeconds(delay);
            // "catch" is raised here and then again by the catch state's Enter.
            owner.TriggerGameEvent("catch");

            owner.ChangeState<CatchGameplayState>();
        }
    }
}
