/*
 * Singleton stopwatch on real time since startup. StartTimer records a start, and CompleteTimer
 * logs the elapsed seconds and sends them as an Analytics custom event named by the identifier.
 */
using Garsara.Common;
using UnityEngine;
using UnityEngine.Analytics;

namespace Garsara.LoadTimer {
	public class LoadTimer : MonoSingleton<LoadTimer> {
		float _startTime;

		public void StartTimer() {
			_startTime = Time.realtimeSinceStartup;
		}

		public void CompleteTimer(string identifier) {
			// A zero start means StartTimer has not run, so nothing is reported; the start is
			// never reset, so later completions measure from the same point.
			if (_startTime != 0f) {
				float time = Time.realtimeSinceStartup - _startTime;
				Debug.Log(string.Format("Load timer complete {0} : {1} seconds", identifier, time.ToString("0.000")));
				Analytics.CustomEvent(identifier, new System.Collections.Generic.Dictionary<string, object>{
					{ "LoadTime", time }
				});
			}
		}
	}
}
