/*
 * For premium players, sets the sibling Button's interactable flag to enableOnPremium; for other
 * players the button is left unchanged.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Menu {
	public class CheckPremium : MonoBehaviour {
		public bool enableOnPremium = false;

		void Start() {
			CheckStatus();
		}

		public void CheckStatus() {
			if (GameData.instance.Premium) {
				Button b = gameObject.GetComponent<Button>();
				b.interactable = enableOnPremium;
			}
		}
	}
}
