/*
 * Starts a tournament run. It plays the background music and adds the starting time, then over two
 * frames resets the rod, sets tutorial keys by difficulty, logs a "tournament.started" analytics
 * event and hands over to trolling.
 */
using Garsara.Audio;
using Garsara.Common;
using Garsara.Items;
using Garsara.Tutorial;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

namespace Garsara.Gameplay {

    public class InitGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            Debug.Log("Initializing <b>" + owner.ToString() + "</b>");
            AudioController.instance.PlayMusic(owner.backgroundSound);
            // Time is added before the coroutine starts, so it is set in the same frame the state
            // is entered.
            InitTime();
            StartCoroutine(Init());
        }

        private System.Collections.IEnumerator Init() {

            owner.Reeling = false;
            owner.TriggerGameEvent("resetRod");

            // The one-frame wait comes after the "resetRod" event, before the instructions and the
            // state change that follow.
            yield return null;

            switch (TournamentData.instance.Difficulty) {
                case Difficulty.Regional:
                    // Regional gets key 2 only and State gets 12 then 20. Any other difficulty
                    // gets 13, 14, 20 and 15 in that order, and each value goes through the Key
                    // setter.
                    Instructions.instance.Key = 2;
                    break;
                case Difficulty.State:
                    Instructions.instance.Key = 12;
                    Instructions.instance.Key = 20;
                    break;
                default:
                    Instructions.instance.Key = 13;
                    Instructions.instance.Key = 14;
                    Instructions.instance.Key = 20;
                    Instructions.instance.Key = 15;
                    break;
            }

            string eventName = "tournament.started";
            Dictionary<string, object> paramDict = new Dictionary<string, object>();
            paramDict.Add("Tournament Level", TournamentData.instance.Difficulty.ToString());

            Analytics.CustomEvent(eventName, paramDict);

            // Trolling is entered last, after the analytics event.
            owner.ChangeState<TrollingGameplayState>();
        }

        /// <summary>
        /// Regional falls through to State, so both get 121 seconds plus the item bonus. Other
        /// difficulties get 241. For example, BonusTime 30 gives 151 on those two.
        /// </summary>
        private void InitTime() {
            switch (TournamentData.instance.Difficulty) {

                case Difficulty.Regional:

                case Difficulty.State:
                    TournamentData.instance.AddTime(121 + PlayerItemMgr.instance.BonusTime);
                    break;

                default:
                    TournamentData.instance.AddTime(241 + PlayerItemMgr.instance.BonusTime);
                    break;
            }
        }
    }
}
