/*
 * One frame after starting, requests tutorial instruction 25 if the player's cash is under 300.
 */
using System.Collections;
using Garsara.Scores;
using UnityEngine;

namespace Garsara.Tutorial {
	public class LowCashInstructions : MonoBehaviour {
		IEnumerator Start() {
			yield return null;
			if (ScoreData.instance.MyCash < 300f) {
				Instructions.instance.Key = 25;
			}
		}
	}
}
