/*
 * Slides the object along its local right axis at speed units per second while moving, and starts
 * or stops the motor sound with it.
 */
using Garsara.Audio;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Gameplay {

    public class MoveRight : MonoBehaviour {
        public float speed = 2.0f;

        private bool moving = true;

        private void Update() {
            if (moving) {
                transform.Translate(Vector3.right * speed * Time.deltaTime);
            }
        }

        public void StartMoving() {
            if (!moving) {
                // The motor sound starts only when the object goes from stopped to moving, while
                // StopMoving always sends the off call.
                AudioController.instance.SetMotor(true, true);
            }
            moving = true;
        }

        public void StopMoving() {
            AudioController.instance.SetMotor(false, true);
            moving = false;
        }
    }
}
