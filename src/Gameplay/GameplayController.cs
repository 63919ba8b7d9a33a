using Garsara.Common;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garsara.Gameplay {

    /// <summary>
    /// Runs the gameplay states on the object tagged GameController and raises the gameplay and bar
    /// events. Outside Practice the tournament clock runs down, and at zero the weigh-in loads.
    /// </summary>
    public class GameplayController : MonoController {
        public delegate void GameplayEventAction(string e);
        public static event GameplayEventAction gameplayEvent;

        public delegate void GuiBarAction(int level);
        public static event GuiBarAction guiBarEvent;

        public AudioClip backgroundSound;
        public AudioClip failSound;
        public Transform castTarget;
        public MoveRight boat;
        public Animator rodAnimator;
        public int snagCount;

        private bool paused;

        public Fish CurrentFish { get; private set; }

        public bool Reeling { get; set; }

        /// <summary>
        /// Each outing starts with an empty livewell, also when it was started from the menu.
        /// </summary>
        private void Start() {
            ScoreData.instance.ClearLivewell();
            ChangeState<InitGameplayState>();
        }

        private void Update() {
            if (TournamentData.instance.Mode != GameMode.Practice) {
                TournamentData.instance.SubtractTime(Time.deltaTime);

                if (TournamentData.instance.GameTime <= 0f) {
                    SceneManager.LoadScene((int)BaseScene.GameOver);
                }
            }
        }

        public void TriggerGameEvent(string e) {
            if (gameplayEvent != null) {
                gameplayEvent(e);
            }
        }

        public void SetBarLevel(int level) {
            if (guiBarEvent != null) {
                guiBarEvent(level);
            }
        }

        /// <summary>
        /// The fish is a copy of the one given, so its weight is rolled anew in its Awake.
        /// </summary>
        public void StartStrike(Fish fish) {
            CurrentFish = Instantiate(fish);
            ChangeState<StartStrikeGameplayState>();
        }

        public void ClearCurrentFish() {
            if (CurrentFish != null) {
                Destroy(CurrentFish.gameObject);
                CurrentFish = null;
            }
        }

        public void Snagged() {
            ChangeState<SnagGameplayState>();
        }

        public void ResumeTrolling() {
            ChangeState<ResumeTrollingGameplayState>();
        }

        public void StopBoat() {
            boat.StopMoving();
        }

        public void MoveBoat() {
            boat.StartMoving();
        }

        public void AnimateRod(string trigger) {
            rodAnimator.SetTrigger(trigger);
        }

        /// <summary>
        /// Called by the HUD buttons with their names. Cast works only from trolling. The pause lies
        /// over the current state, which goes on where it stopped after Resume or Reset.
        /// </summary>
        public void GameplayListener(string buttonName) {
            switch (buttonName) {
                case "Cast":
                    if (CurrentState is TrollingGameplayState) {
                        ChangeState<CastGameplayState>();
                    }
                    break;
                case "Pause":
                    if (!paused) {
                        paused = true;
                        GetState<PauseGameplayState>().Enter();
                    }
                    break;
                case "Resume":
                    if (paused) {
                        paused = false;
                        GetState<PauseGameplayState>().Exit();
                    }
                    break;
                case "Reset":
                    GameplayListener("Resume");
                    ChangeState<ResetGameplayState>();
                    break;
            }
        }
    }
}
