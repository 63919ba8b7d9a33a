/*
 * Starts the shared load timer whenever this object is disabled.
 */
using Garsara.Common;
using UnityEngine;

namespace Garsara.LoadTimer {
	public class StartTimerOnExit : MonoBehaviour {
		void OnDisable() {
			LoadTimer.instance.StartTimer();
		}
	}
}
