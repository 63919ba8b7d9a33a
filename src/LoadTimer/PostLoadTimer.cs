/*
 * Waits one frame after starting, then completes the shared load timer under this object's
 * identifier.
 */
using System.Collections;
using Garsara.Common;
using UnityEngine;

namespace Garsara.LoadTimer {
	public class PostLoadTimer : MonoBehaviour {
		public string identifier = string.Empty;

		IEnumerator Start() {
			yield return null;
			LoadTimer.instance.CompleteTimer(identifier);
		}
	}
}
