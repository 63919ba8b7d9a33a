/*
 * Shows the player's cash in a TextMeshPro field as whole dollars with thousands separators. The
 * animated path waits, then uses DOTween to move a float from the previous to the current cash
 * over three seconds. A per-frame coroutine writes that float to the text until it equals the
 * target. The instant path writes the current cash directly.
 */
using System.Collections;
using Garsara.Common;
using Garsara.Scores;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Garsara.Menu {
	public class CashText : MonoBehaviour {
		TextMeshProUGUI field;
		float endAmount;
		float currentAmount;

		void Awake() {
			field = GetComponent<TextMeshProUGUI>();
		}

		void OnEnable() {
			UpdateCash(true, 0.5f);
		}

		public void UpdateCash() {
			UpdateCash(true);
		}

		public void UpdateCashInstant() {
			UpdateCash(false);
		}

		public void UpdateCash(bool animated, float delay = 0.2f) {
			if (animated) {
				StartCoroutine(AnimateCash(delay));
			}
			else {
				field.SetText(ScoreData.instance.MyCash.ToString("$#,##0"));
			}
		}

		IEnumerator AnimateCash(float delay) {
			yield return (new WaitForSeconds(delay));
			currentAmount = ScoreData.instance.PrevCash;
			endAmount = ScoreData.instance.MyCash;

			// Equal amounts skip the tween, because the per-frame loop would end at once without
			// ever writing the text.
			if (endAmount == currentAmount) {
				UpdateCashInstant();
				yield break;
			}

			DOTween.To(() => currentAmount, x => currentAmount = x, ScoreData.instance.MyCash, 3f);

			StartCoroutine(DoCountAnimation());
		}

		IEnumerator DoCountAnimation() {
			if (currentAmount == endAmount)
				yield break;

			yield return null;

			// Example: 1234.6 is shown as $1,235.
			field.SetText(currentAmount.ToString("$#,##0"));
			StartCoroutine(DoCountAnimation());
		}
	}
}
