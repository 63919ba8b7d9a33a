/*
 * Labels the replay button. 1.1 seconds after start, it disables the parent Button when the player
 * cannot cover the next entry. ResultsDataMgr writes the label through UpdateText.
 */
using System.Collections;
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	public class ReplayButtonText : MonoTextField<Text>
	{
		public override void UpdateText(string text)
		{
			base.Field.text = text;
		}

		protected override void Awake()
		{
			base.Awake();
		}

		private void Start()
		{
			base.StartCoroutine(this.CheckCash());
		}

		private IEnumerator CheckCash()
		{
			yield return new WaitForSeconds(1.1f);
			GameMode mode = TournamentData.instance.Mode;
			// A sponsored tournament is never blocked. The cash limits are 1500 for Professional,
			// 500 for State and 100 for Regional, and any other difficulty is never blocked.
			if (mode == GameMode.Tournament && !TournamentData.instance.isSponsored)
			{
				bool cannotAfford = false;
				float myCash = ScoreData.instance.MyCash;
				switch (TournamentData.instance.Difficulty)
				{
				case Difficulty.Professional:
					if (myCash < 1500f)
					{
						cannotAfford = true;
					}
					break;
				case Difficulty.State:
					if (myCash < 500f)
					{
						cannotAfford = true;
					}
					break;
				case Difficulty.Regional:
					if (myCash < 100f)
					{
						cannotAfford = true;
					}
					break;
				}
				if (cannotAfford)
				{
					Button replayButton = base.GetComponentInParent<Button>();
					replayButton.interactable = false;
				}
			}
			else if (mode == GameMode.Classic && !ClassicData.instance.qualified && ScoreData.instance.MyCash < 2500f)
			{
				Button replayButton = base.GetComponentInParent<Button>();
				replayButton.interactable = false;
			}
			yield break;
		}
	}
}
