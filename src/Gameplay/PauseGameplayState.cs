/*
 * Pauses play by setting Time.timeScale to 0 on entry and back to 1 on exit. Scaled timers such as
 * WaitForSeconds and movement based on Time.deltaTime stall in the meantime.
 */
using Garsara.Audio;
using Garsara.Common;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garsara.Gameplay {

    public class PauseGameplayState : GameplayState {
        private GameObject menu;
        private GameObject pauseButton;

        public override void Enter() {
            base.Enter();
            Time.timeScale = 0.0f;
            pauseButton = GameObject.Find("Pause Button 50");
        }

        public override void Exit() {
            base.Exit();
            Time.timeScale = 1.0f;
            Destroy(menu);
        }
    }
}
