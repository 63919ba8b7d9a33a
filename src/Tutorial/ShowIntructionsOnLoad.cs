/*
 * One frame after starting, requests each listed instruction key in order; any that arrive while
 * one is showing wait in the controller's queue.
 */
using System.Collections;
using UnityEngine;

namespace Garsara.Tutorial {
	public class ShowIntructionsOnLoad : MonoBehaviour {
		public int[] keys;

		IEnumerator Start() {
			yield return null;
			for (int i = 0; i < keys.Length; i++) {
				// Stops if the tutorial singleton does not exist yet.
				if (Instructions.instance == null) {
					Debug.LogWarning("Instructions not ready");
					yield break;
				}

				Instructions.instance.Key = keys[i];
			}
		}
	}
}
