/*
 * Runs the tension fight. Holding the left mouse button reels and builds tension from the fish's
 * force, and releasing lets the tension fall. Tension at or above the line strength while reeling
 * snaps the line and resumes trolling. Fish of 10 lb or more play fight music on entry and stop it
 * on exit.
 */
using Garsara.Audio;
using Garsara.Common;
using Garsara.Items;
using UnityEngine;
using UnityEngine.Analytics;

namespace Garsara.Gameplay {

    public class FightGameplayState : GameplayState {
        private float tension;
        private int barLevel = 1;

        public override void Enter() {
            base.Enter();
            owner.TriggerGameEvent("fight");

            if (owner.CurrentFish.Weight >= 10.00f) {
                AudioController.instance.PlayFightMusic(true);
            }
            StartFight();
        }

        public override void Exit() {
            // Reeling is cleared so it does not stay set from the last held frame.
            owner.Reeling = false;
            if (owner.CurrentFish.Weight >= 10.00f) {
                AudioController.instance.PlayFightMusic(false);
            }
            base.Exit();
        }

        private void Update() {
            if (isActive) {
                SetReeling(Input.GetMouseButton(0));
                SetTension();
                SetBarLevel();
            }
        }

        private void SetReeling(bool value) {
            owner.Reeling = value;
        }

        private void StartFight() {
            tension = 0.8f;
        }

        private void SetTension() {

            if (owner.Reeling && tension >= PlayerItemMgr.instance.LineStrength) {
                LineBreak();

            } else if (owner.Reeling) {

                // Warnings play on every reeling frame above half the strength; with strength 10,
                // tension 6 gives LowWarning and tension 8 gives HighWarning.
                if (tension >= PlayerItemMgr.instance.LineStrength * 0.8f) {
                    AudioController.instance.PlaySound("HighWarning");
                } else if (tension >= PlayerItemMgr.instance.LineStrength * 0.5f) {
                    AudioController.instance.PlaySound("LowWarning");
                }
                tension += owner.CurrentFish.Force * Time.deltaTime;

            } else {
                tension = Mathf.Max(tension - 1.0f * Time.deltaTime, 0.0f);
            }
        }

        private void SetBarLevel() {
            // The % and / apply left to right, then the result is capped at 5 and truncated; with
            // strength 10 and tension 6, 6 / 4 + 1 = 2.5 gives level 2.
            int newBarLevel = (int)Mathf.Min((tension % PlayerItemMgr.instance.LineStrength / 4) + 1, 5);

            // The controller is told only when the level changes.
            if (newBarLevel != barLevel) {
                barLevel = newBarLevel;
                owner.SetBarLevel(barLevel);
            }
        }

        private void LineBreak() {
            AudioController.instance.PlaySingle(owner.failSound);
            DialogText.instance.DisplayText("The line snapped!", 0.75f);
            owner.ResumeTrolling();
        }
    }
}
