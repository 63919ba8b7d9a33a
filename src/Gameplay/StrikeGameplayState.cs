/*
 * Runs the timed strike bar. The level climbs from 0 to 5 and falls back, one step per
 * strikePause, and a click judges the hook set from the level at that moment. Falling back to 0
 * counts as a miss.
 */
using Garsara.Common;
using Garsara.Items;
using UnityEngine;

namespace Garsara.Gameplay {

    public class StrikeGameplayState : GameplayState {
        private int barLevel = 0;
        private float strikePause = 0.1f;

        private void Update() {
            if (isActive && Input.GetMouseButtonDown(0) && TournamentData.instance.Difficulty >= Difficulty.State) {
                SetHook();
            }
        }

        public override void Enter() {
            base.Enter();
            StartStrike();
        }

        private void StartStrike() {
            Debug.Log("Start Strike");
            barLevel = 0;
            DialogText.instance.DisplayText("Set the hook!", 0.75f);
            StartCoroutine(StrikeCount(true));
        }

        private void SetHook() {
            // Level 3 passes 60 to CalcSuccess, and level 0 passes 0.
            int percent = barLevel * 20;

            if (GlobalCommon.CalcSuccess(percent) == true) {
                DialogText.instance.DisplayText("Fish on!", 0.75f);
                owner.ChangeState<HooksetGameplayState>();
            } else {
                owner.ChangeState<MissedStrikeGameplayState>();
            }
        }

        private System.Collections.IEnumerator StrikeCount(bool up) {

            // Each step checks the state first, so after a click has left the state, the chain
            // stops without changing the bar.
            if (!(owner.CurrentState is StrikeGameplayState)) {
                barLevel = 0;
                yield break;
            }

            if (!up && barLevel <= 0) {
                Debug.Log("Hook set timed out");
                DialogText.instance.DisplayText("Too Slow - Tap screen to set the hook", 1.5f);
                yield return new WaitForSeconds(0.5f);
                owner.ChangeState<MissedStrikeGameplayState>();
                yield break;
            }

            yield return new WaitForSeconds(strikePause);

            if (up) {
                barLevel++;
                // Each step starts the next one, and the step that reaches 5 starts the first
                // downward one.
                StartCoroutine(StrikeCount((barLevel == 5) ? false : true));

            } else {

                if (barLevel == 5) {
                    // The top level holds longer: with HookSetModifier 1, level 5 stays for 0.1 +
                    // 0.2 = 0.3 seconds before it drops to 4.
                    float bonusPause = strikePause + strikePause * PlayerItemMgr.instance.HookSetModifier;
                    yield return new WaitForSeconds(bonusPause);
                }

                barLevel--;
                StartCoroutine(StrikeCount(false));
            }

            // The new level is sent only while the game is still in this state.
            if (owner.CurrentState is StrikeGameplayState) {
                owner.SetBarLevel(barLevel);
            }
        }
    }
}
