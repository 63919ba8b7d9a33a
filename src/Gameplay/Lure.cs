/*
 * Moves the lure through each phase of the gameplay state machine and reports the end of its own
 * phases back to the controller. A cast flies it to the cast target, and arrival starts the
 * retrieve. The retrieve drags it at depth toward the rod tip, and touching the Player trigger
 * ends a retrieve or a fight. Game events show or hide the lure model and play the strike splash.
 */
using Garsara.Audio;
using Garsara.Common;
using Garsara.Items;
using UnityEngine;

namespace Garsara.Gameplay {

    public class Lure : MonoBehaviour {
        public float castSpeed;
        public float retrieveSpeed;
        public float depth;
        public Transform rodTip;
        public Vector3 lureStart;
        public bool splashOn;
        public GameObject lureModel;
        /// <summary>
        /// Only the retrieve sets this to true, and SnagZone clears it when the lure hits a snag.
        /// </summary>
        public bool readyForStrike;

        private GameplayController owner;
        private float startX;
        private bool moveLeft;
        private bool moving;
        private ParticleSystem particle;
        /// <summary>
        /// Half-width of the sideways sway during a fight without reeling.
        /// </summary>
        private float moveDist = 0.5f;

        public Vector3 Target { get; set; }

        private void Awake() {
            owner = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>();
            particle = GetComponent<ParticleSystem>();
        }

        private void Start() {
            SetModel();
        }

        private void OnEnable() {
            GameplayController.gameplayEvent += OnGameEvent;
        }

        private void OnDisable() {
            GameplayController.gameplayEvent -= OnGameEvent;
        }

        protected void OnGameEvent(string e) {
            switch (e) {
                case "cast":
                    // Each cast restarts from just above and behind the rod tip and aims at the
                    // controller's current cast target.
                    transform.position = ResetPosition();
                    Target = owner.castTarget.position;
                    lureModel.SetActive(true);

                    break;

                case "strike":
                    Debug.Log("Strike detected by lure");
                    lureModel.SetActive(false);
                    if (splashOn) {
                        AudioController.instance.PlaySound("Splash");
                        particle.Play();
                    }

                    break;

                case "missed":
                    lureModel.SetActive(false);
                    break;

                case "snagged":

                // "snagged" falls through, so snagging and trolling hide the model, as a miss and
                // a fight do.
                case "trolling":
                    lureModel.SetActive(false);
                    break;

                case "fight":
                    lureModel.SetActive(false);
                    break;
            }
        }

        private void Update() {

            if (owner.CurrentState is CastGameplayState) {
                readyForStrike = false;
                if (MatchLocation(transform.position, Target)) {
                    owner.ChangeState<RetrieveGameplayState>();

                } else {
                    transform.position = Vector3.MoveTowards(transform.position, Target, castSpeed * Time.deltaTime);
                }

            } else if (owner.CurrentState is RetrieveGameplayState) {
                readyForStrike = true;
                // The depth is forced each frame, so the retrieve runs on a flat plane however
                // high the cast ended.
                if (transform.position.y != depth) {
                    transform.position = new Vector3(transform.position.x, depth, transform.position.z);
                }

                float speed = PlayerItemMgr.instance.RetrieveSpeed * Time.deltaTime;
                Vector3 targetPosition = new Vector3(rodTip.transform.position.x, depth, rodTip.transform.position.z);

                transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed);
                transform.LookAt(targetPosition);

            } else if (owner.CurrentState is FightGameplayState && owner.Reeling) {
                readyForStrike = false;
                // Clearing moving makes the next fight frame without reeling choose a new centre
                // and direction.
                moving = false;

                float speed = PlayerItemMgr.instance.RetrieveSpeed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(rodTip.transform.position.x, depth - 0.5f, rodTip.transform.position.z), speed);
            } else if (owner.CurrentState is FightGameplayState) {
                readyForStrike = false;

                if (!moving) {
                    startX = transform.position.x;
                    // The starting direction comes from GlobalCommon.CalcSuccess(50).
                    moveLeft = GlobalCommon.CalcSuccess(50);
                    moving = true;
                }

                // Swaying uses a tenth of retrieveSpeed, while reeling uses the item manager's
                // retrieve speed.
                float speed = retrieveSpeed * Time.deltaTime * 0.1f;
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(CalcX(), depth - 0.5f, transform.position.z), speed);
            } else {
                readyForStrike = false;
            }
        }

        private Vector3 ResetPosition() {

            return new Vector3(rodTip.position.x, (rodTip.position.y + 0.5f), rodTip.position.z - 1.5f);
        }

        private bool MatchLocation(Vector3 v1, Vector3 v2) {

            // The tolerance grows with the lure's distance from the world origin: at magnitude 20
            // the lure must be within 0.06 units, and at the origin only an exact match counts.
            if ((v1 - v2).sqrMagnitude <= (v1 * 0.003f).sqrMagnitude) {
                return true;
            }
            return false;
        }

        private float CalcX() {
            float x;

            // The aim point is one edge of the sway, and reaching it flips the direction, so the
            // lure swings between startX - 0.5 and startX + 0.5.
            if (moveLeft) {
                x = startX - moveDist;

                if (transform.position.x <= x) {
                    moveLeft = false;
                }
            } else {
                x = startX + moveDist;

                if (transform.position.x >= x) {
                    moveLeft = true;
                }
            }
            return x;
        }

        private void OnTriggerEnter(Collider other) {
            if (other.tag == "Player") {
                // The lure snaps back to lureStart before any state change, whatever the current
                // state is.
                transform.localPosition = lureStart;
                if (owner.CurrentState is RetrieveGameplayState) {
                    owner.ChangeState<TrollingGameplayState>();
                } else if (owner.CurrentState is FightGameplayState) {
                    owner.ChangeState<CatchGameplayState>();
                }
            }
        }

        public void SetModel() {
            if (lureModel != null) {
                // An existing model is destroyed first, so calling SetModel again replaces the
                // lure instead of adding a second one.
                Destroy(lureModel);
            }

            lureModel = Instantiate(PlayerItemMgr.instance.activeLure.model, transform);
        }
    }
}
