/*
 * Clears the current fish, then one frame later restarts the boat and returns to trolling.
 */
using Garsara.Audio;
using Garsara.Common;
using System.Collections;
using UnityEngine;

namespace Garsara.Gameplay {

    public class ResumeTrollingGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            owner.ClearCurrentFish();
            StartCoroutine(Resume());
        }

        private System.Collections.IEnumerator Resume() {
            // The frame wait keeps the boat move and the state change outside Enter.
            yield return null;
            owner.MoveBoat();
            owner.ChangeState<TrollingGameplayState>();
        }
    }
}
