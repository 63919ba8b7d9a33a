/*
 * Shows the total-weight column of the results board, one line per ResultsData.results entry in
 * list order. It is redrawn on each ScoresController.resultsLoadedEvent while the component is
 * enabled.
 */
using System.Collections.Generic;
using Garsara.Common;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	[RequireComponent(typeof(Text))]
	public class ResultsTotals : MonoTextField<Text>, IEventListener
	{
		private void Start()
		{
			this.UpdateText(string.Empty);
		}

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
				// Totals show two decimals, so 12.3 appears as 12.30. Each UpdateText call
				// reassigns the whole Text string.
				this.UpdateText(base.Field.text + results[i].total.ToString("0.00"));
				// The newline goes only between rows, so the text has no trailing empty line.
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
