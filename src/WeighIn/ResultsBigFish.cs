/*
 * Shows the big-fish column of the results board, one line per ResultsData.results entry in list
 * order. It is redrawn whenever ScoresController.resultsLoadedEvent fires while the component is
 * enabled.
 */
using System.Collections.Generic;
using System.Linq;
using Garsara.Common;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	[RequireComponent(typeof(Text))]
	public class ResultsBigFish : MonoTextField<Text>, IEventListener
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

		/// <summary>
		/// Rebuilds from empty on each event. Weights show two decimals, so 7.5 becomes 7.50, and
		/// every row equal to the largest gets a trailing "*". Max needs at least one result in the
		/// list.
		/// </summary>
		private void OnEvent()
		{
			this.UpdateText(string.Empty);
			List<TournamentResult> results = ResultsData.instance.results;
			float maxBigFish = results.Max((TournamentResult m) => m.bigFish);
			for (int i = 0; i < results.Count; i++)
			{
				this.UpdateText(base.Field.text + results[i].bigFish.ToString("0.00"));
				if (results[i].bigFish == maxBigFish)
				{
					this.UpdateText(base.Field.text + "*");
				}
				// The newline goes only between rows, so the text ends on the last value.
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
