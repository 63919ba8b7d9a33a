/*
 * Draws a two-point line from this object to endTarget. It hides the line during trolling and
 * turns it back on when a cast begins.
 */
using UnityEngine;

namespace Garsara.Gameplay {

    [RequireComponent(typeof(LineRenderer))]

    public class DisplayLine : MonoBehaviour {

        public GameObject endTarget;
        private LineRenderer line;
        private GameplayController owner;

        private void Awake() {
            owner = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>();
            line = GetComponent<LineRenderer>();
        }

        private void Update() {

            // Outside these two transitions, the endpoints are refreshed every frame even while
            // the line stays disabled, so it reappears at the current positions.
            if (owner.CurrentState is TrollingGameplayState && line.enabled) {
                line.enabled = false;

            } else if (owner.CurrentState is CastGameplayState && !line.enabled) {
                line.enabled = true;
                SetLinePosition();

            } else {
                SetLinePosition();
            }
        }

        private void SetLinePosition() {
            line.SetPosition(0, transform.position);
            line.SetPosition(1, endTarget.transform.position);
        }
    }
}
