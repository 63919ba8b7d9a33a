/*
 * Holds the shared results list and a loaded flag in one static instance, and the private
 * constructor prevents any other instance.
 */
using System.Collections.Generic;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.Analytics;

namespace Garsara.WeighIn
{
	public class ResultsData
	{
		private bool loaded;

		public List<TournamentResult> results = new List<TournamentResult>();

		public static readonly ResultsData instance = new ResultsData();

		private ResultsData()
		{
		}

		public bool RecordsLoaded
		{
			get
			{
				return this.loaded;
			}
			set
			{
				this.loaded = value;
				if (value)
				{
					GameObject.FindGameObjectWithTag("GameController").GetComponent<ScoresController>().ResultsLoaded();
				}
			}
		}

		/// <summary>
		/// Returns the 1-based rank of the first row flagged player, or 0 when no row is flagged.
		/// </summary>
		public int PlayerPosition
		{
			get
			{
				int i = 0;
				int count = this.results.Count;
				while (i < count)
				{
					if (this.results[i].player)
					{
						return i + 1;
					}
					i++;
				}
				return 0;
			}
		}
	}
}
