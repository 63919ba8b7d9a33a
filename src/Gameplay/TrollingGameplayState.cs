/*
 * Raises "trolling" on entry and, when GameTime is under 60, sets instruction key 3.
 */
using Garsara.Common;
using Garsara.Tutorial;
using UnityEngine;

namespace Garsara.Gameplay {

    public class TrollingGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            owner.TriggerGameEvent("trolling");

            if (TournamentData.instance.GameTime < 60.0f) {
                Instructions.instance.Key = 3; //tutorial hint #3
            }
        }
    }
}
