/*
 * Base for gameplay states driven by the GameplayController on the same object. Enter marks the
 * state active and subscribes OnGameEvent to game events, and Exit undoes both, so subclasses must
 * call these base methods.
 */
using Garsara.Common;
using UnityEngine;

namespace Garsara.Gameplay {

    public class GameplayState : MonoState {
        protected GameplayController owner;

        protected bool isActive;

        public override void Enter() {
            isActive = true;
            Debug.Log("<b>" + this.ToString() + "</b> state loaded");
            GameplayController.gameplayEvent += OnGameEvent;
        }

        public override void Exit() {
            isActive = false;
            GameplayController.gameplayEvent -= OnGameEvent;
        }

        protected virtual void Awake() {
            owner = GetComponent<GameplayController>();
        }

        protected virtual void OnGameEvent(string e) {
        }
    }
}
