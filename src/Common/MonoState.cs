namespace Garsara.Common {
    using UnityEngine;

    /// <summary>
    /// This class should be attached to scene objects when creating scene-specific game states.
    /// </summary>
    public abstract class MonoState : MonoBehaviour, IState {

        /// <summary>
        /// Enter and Exit are implemented by each scene-specific state.
        /// </summary>
        public abstract void Enter();
        public abstract void Exit();

    }
}
