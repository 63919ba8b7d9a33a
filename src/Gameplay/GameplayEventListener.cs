using Garsara.Common;

namespace Garsara.Gameplay {

    /// <summary>
    /// Hears GameplayController.gameplayEvent while enabled.
    /// </summary>
    public abstract class GameplayEventListener : MonoEventListener {

        public override void AddListeners() {
            // The static event keeps this object referenced until RemoveListeners runs, so every
            // add needs its remove.
            GameplayController.gameplayEvent += OnEvent;
        }

        public override void RemoveListeners() {
            GameplayController.gameplayEvent -= OnEvent;
        }

        protected abstract void OnEvent(string e);
    }
}
