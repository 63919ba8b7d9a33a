namespace Garsara.Common {
    using UnityEngine;

    /// <summary>
    /// Base class for scene objects that add their listeners when enabled and remove them when disabled.
    /// </summary>
    public abstract class MonoEventListener : MonoBehaviour, IEventListener {

        /// <summary>
        /// Pairing with OnDisable keeps listeners from piling up when the object is enabled and
        /// disabled again.
        /// </summary>
        protected virtual void OnEnable() {
            AddListeners();
        }

        protected virtual void OnDisable() {
            RemoveListeners();
        }

        public abstract void AddListeners();
        public abstract void RemoveListeners();
    }
}
