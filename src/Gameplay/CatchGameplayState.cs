/*
 * Runs when the game enters the catch state. It raises the "catch" game event, sends a
 * "fish.caught" analytics event with the difficulty, species and weight of the current fish, and
 * opens the controller's panel 0.6 seconds later. Leaving the state hides that panel again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

namespace Garsara.Gameplay {

    public class CatchGameplayState : GameplayState {
        private CatchController controller;

        protected override void Awake() {
            base.Awake();
            // The CatchController is found through the object tagged GameController, so that tag
            // must exist when this state wakes.
            controller = GameObject.FindGameObjectWithTag("GameController").GetComponent<CatchController>();
        }

        public override void Enter() {
            base.Enter();
            owner.TriggerGameEvent("catch");
            PostAnalytics();
            StartCoroutine(DelayedPanel());
        }

        public override void Exit() {
            base.Exit();
            controller.HidePanel();
        }

        private void PostAnalytics() {
            string eventName = "fish.caught";
            Dictionary<string, object> paramDict = new Dictionary<string, object>();
            paramDict.Add("Level", TournamentData.instance.Difficulty.ToString());
            paramDict.Add("Species", owner.CurrentFish.Species);
            paramDict.Add("Weight", owner.CurrentFish.Weight);
            Analytics.CustomEvent(eventName, paramDict);
        }

        private System.Collections.IEnumerator DelayedPanel() {
            yield return new WaitForSeconds(0.6f);
            controller.ShowPanel();
        }
    }
}
