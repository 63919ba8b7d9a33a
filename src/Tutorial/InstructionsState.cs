/*
 * Base tutorial state that fetches the sibling Instructions controller on Awake and logs each
 * state entry; the states shown here call base.Enter and base.Exit.
 */
using Garsara.Common;
using UnityEngine;

namespace Garsara.Tutorial {
	[RequireComponent(typeof(Instructions))]
	public class InstructionsState : MonoState {
		protected Instructions controller;

		void Awake() {
			controller = GetComponent<Instructions>();
		}

		public override void Enter() {
			Debug.Log(string.Format("Initializing <b>{0}</b>", this.ToString()));
		}

		public override void Exit() {
		}
	}
}
