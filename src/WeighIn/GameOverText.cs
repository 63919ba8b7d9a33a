/*
 * Writes the game-over heading after the scene starts. Tournament mode shows the controller's
 * gameOverMessage, and any other mode shows a standings title built from ClassicData.WeeksDone.
 */
using System.Collections;
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	public class GameOverText : MonoTextField<Text>
	{
		private GameOverController owner;

		protected override void Awake()
		{
			base.Awake();
			// The scene needs an object tagged GameController that carries a GameOverController.
			this.owner = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameOverController>();
		}

		private IEnumerator Start()
		{
			yield return null;
			// Non-tournament modes wait three frames in total before writing, and tournament mode
			// waits one.
			if (TournamentData.instance.Mode != GameMode.Tournament)
			{
				yield return null;
				yield return null;
				this.UpdateText("Week " + ClassicData.instance.WeeksDone + " Standings");
			}
			else
			{
				this.UpdateText(this.owner.gameOverMessage);
			}
			yield break;
		}

		public override void UpdateText(string text)
		{
			base.Field.text = text;
		}
	}
}
