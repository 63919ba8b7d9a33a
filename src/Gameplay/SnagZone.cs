/*
 * When an object tagged Lure enters, this clears its strike readiness and tells the
 * GameplayController found by tag that the lure snagged.
 */
using Garsara.Common;
using UnityEngine;

namespace Garsara.Gameplay {

    public class SnagZone : MonoBehaviour {

        private void OnTriggerEnter(Collider other) {
            if (other.tag == "Lure") {
                other.GetComponent<Lure>().readyForStrike = false;
                Debug.Log("Hit Snag");
                GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>().Snagged();
            }
        }
    }
}
