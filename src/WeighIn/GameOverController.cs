/*
 * Handles the game-over screen's buttons. LoadMenu returns to the menu. RestartGame charges for
 * the next tournament where needed, shows an ad and loads the LevelLoader scene. At start it waits
 * one frame, then assigns two Instructions keys in turn.
 */
using System.Collections;
using Garsara.Audio;
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Scores;
using Garsara.Tutorial;
using UnityEngine;

namespace Garsara.WeighIn
{
	public class GameOverController : MenuController
	{
		public string gameOverMessage = "Level Complete";

		private void Start()
		{
			base.StartCoroutine(this.ShowInstruction());
		}

		private IEnumerator ShowInstruction()
		{
			yield return null;
			Instructions.instance.Key = 19;
			Instructions.instance.Key = 9;
			yield break;
		}

		public void LoadMenu()
		{
			AudioController.instance.PlaySound("MenuButton");
			base.LoadLevel((int)BaseScene.Menu);
		}

		/// <summary>
		/// A sponsored tournament shows a rewarded ad and charges nothing. A qualified Classic
		/// player continues free. Every other entry pays its fee and saves before a normal ad.
		/// </summary>
		public void RestartGame()
		{
			ScoreData.instance.ClearLivewell();
			TournamentData tournamentData = TournamentData.instance;
			if (tournamentData.isSponsored)
			{
				Ads.ShowRewarded();
			}
			else
			{
				if (tournamentData.Mode == GameMode.Classic)
				{
					if (!ClassicData.instance.qualified)
					{
						ScoreData.instance.SubtractCash(tournamentData.GetClassicEntryFee());
						ScoreData.instance.Save();
					}
				}
				else
				{
					ScoreData.instance.SubtractCash(tournamentData.GetEntryFee(tournamentData.Difficulty));
					ScoreData.instance.Save();
				}
				Ads.Show();
			}
			AudioController.instance.PlaySound("BoatPass");
			base.LoadLevel((int)BaseScene.LevelLoader);
		}
	}
}
