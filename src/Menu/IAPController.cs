/*
 * Handles Unity IAP purchase callbacks by mapping product ids to editions. ProcessPremium
 * activates the edition in GameData and waits a frame. For editions other than Founder it then
 * adds bonus cash, saves scores and sends an UpdateCash UI event. It then sends PremiumUpgrade and
 * shows a thank-you alert.
 */
using System.Collections;
using Garsara.Scores;
using DoozyUI;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Garsara.Menu {
	public class IAPController : MonoBehaviour {
		public void BuyItem(Product product) {
			Debug.Log("Purchasing item " + product.definition.id);
			// Ids not matched below only log an error, and no edition is granted.
			if (product.definition.id == "founder") {
				StartCoroutine(ProcessPremium(Editions.Founder));
			}
			else if (product.definition.id == "full_unlock") {
				StartCoroutine(ProcessPremium(Editions.Unlocked));
			}
			else if (product.definition.id == "adfree") {
				StartCoroutine(ProcessPremium(Editions.Sponsored));
			}
			else if (product.definition.id == "traveler") {
				StartCoroutine(ProcessPremium(Editions.Traveler));
			}
			else {
				Debug.LogErrorFormat("Product ID '{0}' is invalid", product.definition.id);
			}
		}

		public void PurchaseFailed(Product product, PurchaseFailureReason reason) {
			// The product and the failure reason are both formatted through their ToString output.
			GlobalCommon.AlertBox("Purchasing Error", string.Format("Purchase of '{0}' failed. Error: {1}", product, reason));
		}

		IEnumerator ProcessPremium(Editions edition) {
			// Buying the edition that is already active returns at once, so its bonus cash and
			// alert are not repeated.
			if (GameData.instance.Premium && edition == GameData.instance.PremiumType)
				yield break;

			Debug.Log("Processing premium purchase");
			GameData.instance.ActivatePremium(edition);

			yield return null;

			if (edition != Editions.Founder) {
				int cashAmount = 0;
				// Example: Traveler adds 2000, Sponsored 5000 and Unlocked 10000.
				switch (edition) {
					case Editions.Traveler:
						cashAmount = 2000;
						break;
					case Editions.Sponsored:
						cashAmount = 5000;
						break;
					case Editions.Unlocked:
					case Editions.Founder:
						cashAmount = 10000;
						break;
				}

				ScoreData.instance.AddCash(cashAmount);
				ScoreData.instance.Save();
				UIManager.SendGameEvent("UpdateCash");
			}
			UIManager.SendGameEvent("PremiumUpgrade");

			GlobalCommon.AlertBox("You Rock!", "Thanks for buying the " + EditionString(edition) + " Edition!");
		}

		/// <summary>
		/// Gives the display name of each of the four editions listed; any other value yields an
		/// empty string.
		/// </summary>
		string EditionString(Editions edition) {
			string str = string.Empty;
			switch (edition) {
				case Editions.Founder:
					str = "Founder";
					break;
				case Editions.Unlocked:
					str = "Unlocked";
					break;
				case Editions.Sponsored:
					str = "Sponsored";
					break;
				case Editions.Traveler:
					str = "Traveler";
					break;
			}
			return str;
		}

		public void RestorePurchases() {
			Debug.Log("Restore previous purchases");
		}

		void ProcessLocation() {

		}
	}
}
