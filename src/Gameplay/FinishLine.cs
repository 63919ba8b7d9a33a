using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garsara.Gameplay {

    public class FinishLine : MonoBehaviour {

        /// <summary>
        /// Loads the GameOver scene when an object tagged Player enters.
        /// </summary>
        private void OnTriggerEnter(Collider other) {
            Debug.Log("Triggered");
            if (other.tag == "Player") {
                SceneManager.LoadScene((int)BaseScene.GameOver);
            }
        }
    }
}
