/*
 * Shows the names column of the results board, one line per ResultsData.results entry in list
 * order. It is rebuilt when ScoresController.resultsLoadedEvent fires.
 */
using System.Collections.Generic;
using Garsara.Common;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.WeighIn
{
	[RequireComponent(typeof(Text))]
	public class ResultsNames : MonoTextField<Text>, IEventListener
	{
		private void Start()
		{
			this.UpdateText(string.Empty);
		}

		/// <summary>
		/// Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled or destroyed
		/// column from receiving the event.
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
			// Clearing first means a repeated event replaces the column instead of appending to
			// it.
			this.UpdateText(string.Empty);
			List<TournamentResult> results = ResultsData.instance.results;
			for (int i = 0; i < results.Count; i++)
			{
				this.UpdateText(base.Field.text + results[i].name);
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
