/*
 * While a lure is inside this trigger, rolls for a fish strike every half second, and on success
 * hands a random fish from the array to the scene's GameplayController. Entering the trigger
 * restarts the polling chain. Leaving clears isReady, so the next poll ends the chain.
 */
using System.Collections;
using Garsara.Common;
using Garsara.Items;
using UnityEngine;

namespace Garsara.Gameplay {
	public class StrikeZone : MonoBehaviour {
		public Fish[] fishes;
		public int hitChance = 10;

		private bool isReady = false;
		private Lure lure;
		private float secondsToWait = 0.5f;

		void OnTriggerEnter(Collider other) {
			if (other.tag == "Lure" && fishes.Length > 0) {
				// Only the first lure to enter is cached; later entries reuse that reference.
				if (lure == null)
					lure = other.GetComponent<Lure>();
				isReady = true;
				// Stops any running poll chain so repeated entries leave just one chain running.
				StopAllCoroutines();
				StartCoroutine(CheckStrike());
			}
		}

		void OnTriggerExit(Collider other) {
			if (other.tag == "Lure" && fishes.Length > 0) {
				isReady = false;
			}
		}

		IEnumerator CheckStrike() {
			if (!isReady)
				yield break;

			// Example: hitChance 10 plus a modifier of 5 passes 15 to CalcSuccess.
			int hitChanceMod = hitChance + PlayerItemMgr.instance.StrikeChanceModifier;
			if (GlobalCommon.CalcSuccess(hitChanceMod) && lure.readyForStrike) {
				TriggerStrike();
				isReady = false;
				yield break;
			}
			else {
				yield return new WaitForSeconds(secondsToWait);
				// Each retry is a new coroutine rather than a loop; the isReady check at the top
				// ends the chain once the lure has left.
				StartCoroutine(CheckStrike());
			}
		}

		void TriggerStrike() {
			// With int bounds the upper limit is excluded, so index runs from 0 to fishes.Length -
			// 1.
			int index = Random.Range(0, fishes.Length);
			Fish fish = fishes[index];

			GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>().StartStrike(fish);
		}
	}
}
