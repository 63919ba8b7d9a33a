/*
 * Plays the reel sound for as long as the retrieve lasts and raises "retrieve" on entry, while the
 * lure does the pulling.
 */
using Garsara.Audio;
using Garsara.Common;

namespace Garsara.Gameplay {

    public class RetrieveGameplayState : GameplayState {

        public override void Enter() {
            base.Enter();
            AudioController.instance.PlayReelSound(true);
            owner.TriggerGameEvent("retrieve");
        }

        public override void Exit() {
            AudioController.instance.PlayReelSound(false);
            base.Exit();
        }
    }
}
