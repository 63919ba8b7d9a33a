using Garsara.Audio;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Gameplay {

    public class StartStrikeGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            owner.TriggerGameEvent("strike");
            owner.StopBoat();
            Debug.Log(string.Format("{0} lb {1} created", owner.CurrentFish.Weight, owner.CurrentFish.Species));
            StartCoroutine(CheckLevel());
        }

        /// <summary>
        /// One frame after the strike event, State and higher get the timed strike bar. Lower
        /// difficulties set the hook automatically.
        /// </summary>
        private System.Collections.IEnumerator CheckLevel() {
            yield return null;
            if (TournamentData.instance.Difficulty >= Difficulty.State) {
                owner.ChangeState<StrikeGameplayState>();
            } else {
                owner.ChangeState<HooksetGameplayState>();
            }
        }
    }
}
