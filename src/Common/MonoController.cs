namespace Garsara.Common {
    using UnityEngine;

    /// <summary>
    /// A state machine over the MonoState components on this object. A state may change state from
    /// its own Enter or Exit; the state asked for last wins, and each Enter and Exit runs once.
    /// </summary>
    public abstract class MonoController : MonoBehaviour {

        MonoState currentState;
        MonoState nextState;
        bool inTransition;

        public MonoState CurrentState {
            get { return currentState; }
        }

        public void ChangeState<T>() where T : MonoState {
            ChangeState(GetState<T>());
        }

        protected T GetState<T>() where T : MonoState {
            T state = GetComponent<T>();
            if (state == null) {
                state = gameObject.AddComponent<T>();
            }
            return state;
        }

        void ChangeState(MonoState state) {
            nextState = state;

            // A change asked for during Exit or Enter is taken up by the loop below.
            if (inTransition) {
                return;
            }

            inTransition = true;
            try {
                while (currentState != nextState) {
                    if (currentState != null) {
                        currentState.Exit();
                    }
                    currentState = nextState;
                    currentState.Enter();
                }
            } finally {
                inTransition = false;
            }
        }
    }
}
