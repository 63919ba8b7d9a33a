/*
 * Fills the place-number column with 1 to N, one number per line. It does this once at start and
 * does not listen for the results event.
 */
using Garsara.Common;
using Garsara.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	public class ResultsPlaces : MonoTextField<Text>
	{
		private void Start()
		{
			this.UpdateText(string.Empty);
			this.DisplayPlaces();
		}

		private void DisplayPlaces()
		{
			int placeCount;
			// The counts are fixed: 100 for Classic, 30 for State, 40 for Professional and 20
			// otherwise, matching ResultsDataMgr's default field sizes.
			if (TournamentData.instance.Mode == GameMode.Classic)
			{
				placeCount = 100;
			}
			else
			{
				switch (TournamentData.instance.Difficulty)
				{
				case Difficulty.State:
					placeCount = 30;
					break;
				case Difficulty.Professional:
					placeCount = 40;
					break;
				default:
					placeCount = 20;
					break;
				}
			}
			string text = string.Empty;
			// With N = 3 the text becomes "1\n2\n3".
			for (int i = 1; i <= placeCount; i++)
			{
				if (i != 1)
				{
					text += "\n";
				}
				text += i.ToString();
			}
			this.UpdateText(text);
		}

		public override void UpdateText(string text)
		{
			base.Field.text = text;
		}
	}
}
