/*
 * Resets a cast by raising "reset", resetting the rod animation, clearing the current fish and
 * resuming trolling, in that order.
 */
using Garsara.Common;
using Garsara.Gameplay;

namespace Garsara.Gameplay {

    public class ResetGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            owner.TriggerGameEvent("reset");
            owner.AnimateRod("reset");
            owner.ClearCurrentFish();
            owner.ResumeTrolling();
        }
    }
}
