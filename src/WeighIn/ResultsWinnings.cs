/*
 * Shows the payout column of the results board, one line per ResultsData.results entry in list
 * order. It is rebuilt from empty on each ScoresController.resultsLoadedEvent.
 */
using System.Collections.Generic;
using Garsara.Common;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	[RequireComponent(typeof(Text))]
	public class ResultsWinnings : MonoTextField<Text>, IEventListener
	{
		private void Start()
		{
			this.UpdateText(string.Empty);
		}

		/// <summary>
		/// The subscription follows the enabled state, and AddListeners and RemoveListeners must
		/// stay paired so each event redraws the column only once.
		/// </summary>
		private void OnEnable()
		{
			this.AddListeners();
		}

		private void OnDisable()
		{
			this.RemoveListeners();
		}

		private void OnEvent()
		{
			this.UpdateText(string.Empty);
			List<TournamentResult> results = ResultsData.instance.results;
			for (int i = 0; i < results.Count; i++)
			{
				// "$##,##0" rounds to whole units and inserts group separators, so 2400 shows as
				// "$2,400" and 0 as "$0".
				this.UpdateText(base.Field.text + results[i].Payout.ToString("$##,##0"));
				if (i != results.Count - 1)
				{
					this.UpdateText(base.Field.text + "\n");
				}
			}
		}

		public override void UpdateText(string text)
		{
			base.Field.text = text;
		}

		public void AddListeners()
		{
			ScoresController.resultsLoadedEvent += new ScoresController.ResultsLoadedAction(this.OnEvent);
		}

		public void RemoveListeners()
		{
			ScoresController.resultsLoadedEvent -= new ScoresController.ResultsLoadedAction(this.OnEvent);
		}
	}
}
