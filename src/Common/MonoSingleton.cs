namespace Garsara.Common {
    using UnityEngine;

    /// <summary>
    /// The first instance to wake is kept in instance; any later one destroys itself. Overrides of
    /// Awake must call the base.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour, ISingleton<T> where T : MonoSingleton<T> {

        public static T instance;

        protected virtual void Awake() {
            InitInstance();
        }

        public virtual void InitInstance() {
            if (instance == null) {
                instance = (T)this;
            } else {
                DestroySelf();
            }
        }

        public virtual void DestroySelf() {
            Destroy(gameObject);
        }
    }
}
