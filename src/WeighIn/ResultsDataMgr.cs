/*
 * Builds the weigh-in board in ResultsData.results. The player's catch goes first, simulated NPC
 * rows with random livewells follow, and the list is sorted by total weight before payouts, cash,
 * achievements, stats and leaderboard scores. Classic mode runs three weeks kept in ClassicData:
 * week one builds a fresh field, later weeks add a new day's catch to the saved standings, and
 * only week three pays out. Setting ResultsData.RecordsLoaded to true calls
 * ScoresController.ResultsLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garsara.Audio;
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.Analytics;

namespace Garsara.WeighIn
{
	public class ResultsDataMgr : MonoBehaviour
	{
		/// <summary>
		/// These are comma-separated pools that NewNpcNames splits on commas.
		/// </summary>
		[TextArea]
		public string firstNames = "Olivia,Liam,Sophia,Mason,Isabella,Jacob,Ava,William,Mia,Ethan,Emily,Michael,Abigail,Alexander,Madison,James,Charlotte,Daniel,Emma,Noah";

		[TextArea]
		public string lastNames = "Smith,Johnson,Williams,Brown,Jones,Miller,Davis,Garcia,Rodriguez,Wilson,Martinez,Anderson,Taylor,Thomas,Hernandez,Moore,Martin,Jackson,Thompson,White";

		public float maxFish = 12f;

		public float minFish = 0.75f;

		/// <summary>
		/// Field size including the player; SetParams and ClassicResults overwrite it.
		/// </summary>
		public int resultsCount = 20;

		public ReplayButtonText replayButtonText;

		private ResultsData resultsData;

		private ScoreData scoreData;

		private TournamentData tournamentData;

		private ClassicData classicData;

		private void Awake()
		{
			this.resultsData = ResultsData.instance;
			this.scoreData = ScoreData.instance;
			this.tournamentData = TournamentData.instance;
			this.classicData = ClassicData.instance;
			if (this.replayButtonText == null)
			{
				Debug.LogError("Replay Button Text missing link");
			}
		}

		/// <summary>
		/// ResultsData is a static singleton that outlives the scene, so its old rows are cleared
		/// here. SetParams runs before the coroutine so the field size and fish weights are already
		/// adjusted.
		/// </summary>
		private void Start()
		{
			this.resultsData.results.Clear();
			this.SetParams();
			base.StartCoroutine(this.GenerateResults());
		}

		private IEnumerator GenerateResults()
		{
			this.resultsData.results.Clear();
			yield return null;
			Debug.Log("Adding player data to results");
			// Row 0 is the player, flagged player = true with a "*" before the initials.
			// ExtendedClassicResults reads this row at index 0 before any sort.
			this.resultsData.results.Add(new TournamentResult("*" + GameData.instance.UserInitials, this.scoreData.FishCount, this.scoreData.TotalWeight, this.scoreData.GetLargestFish(), true));
			// Weights are scaled to hundredths and truncated for the leaderboards, so 18.347
			// becomes 1834.
			this.CheckForRecords((int)(this.scoreData.TotalWeight * 100f), (int)(this.scoreData.GetLargestFish() * 100f));
			if (this.tournamentData.Mode == GameMode.Classic)
			{
				base.StartCoroutine(this.ClassicResults());
			}
			else
			{
				this.GenerateNpcSingleResults();
			}
			yield break;
		}

		/// <summary>
		/// NewNpcNames appends resultsCount - 1 rows after the player, and the loop fills them. An
		/// empty livewell leaves a row at zero.
		/// </summary>
		private void GenerateNpcSingleResults()
		{
			this.NewNpcNames();
			for (int i = 1; i < this.resultsCount; i++)
			{
				float[] livewell = this.GenerateLivewell();
				if (livewell.Length > 0)
				{
					this.resultsData.results[i].fishCount = livewell.Length;
					this.resultsData.results[i].total = livewell.Sum();
					this.resultsData.results[i].bigFish = livewell.Max();
				}
			}
			// The sort is stable, so an NPC tied with the player on total stays below the player.
			this.SortResults();
			this.CalcWinnings(this.tournamentData.EntryFee);
			// Set only after sorting and payouts, so ResultsLoaded sees the final rows.
			this.resultsData.RecordsLoaded = true;
		}

		private IEnumerator ClassicResults()
		{
			// The "ClWk" key marks a classic in progress. Without it this is week one, with a
			// fresh field and the top-50 cut.
			if (!PlayerPrefs.HasKey("ClWk"))
			{
				Debug.Log("Generating new Classic results");
				this.classicData.WeeksDone = 1;
				this.GenerateNpcSingleResults();
				this.ResultsToClassicStandings();
				this.resultsData.RecordsLoaded = true;
				this.classicData.Save();
				this.CheckPlayerClassicStatus();
			}
			else
			{
				this.classicData.Load();
				yield return null;
				// WeeksDone of 1 means week two is starting, and resultsCount 50 gives NPC rows 1
				// to 49 a new catch. Week three uses 20, which covers rows 1 to 19.
				this.resultsCount = (this.classicData.WeeksDone == 1) ? 50 : 20;
				this.classicData.WeeksDone++;
				this.ExtendedClassicResults();
			}
			yield return null;
		}

		private void ExtendedClassicResults()
		{
			Debug.Log("Generate multi-day tournament results");
			Debug.Log(this.resultsData.results.Count);
			// Row 0 is still the unsorted player row. Counts and totals add up across days, and
			// big fish keeps the heavier value.
			TournamentResult tournamentResult = this.resultsData.results[0];
			ClassicStanding classicStanding = this.classicData.PlayerStanding();
			tournamentResult.fishCount += classicStanding.count;
			tournamentResult.total += classicStanding.total;
			if (tournamentResult.bigFish < classicStanding.bigFish)
			{
				tournamentResult.bigFish = classicStanding.bigFish;
			}
			this.resultsData.results[0] = tournamentResult;
			Debug.Log("Adding " + this.classicData.Standings.Count + "results from classic data.");
			// The saved player standing is skipped because row 0 already holds the combined
			// figures.
			this.classicData.Standings.ForEach(delegate(ClassicStanding data)
			{
				if (!data.player)
				{
					this.resultsData.results.Add(new TournamentResult(data.name, data.count, data.total, data.bigFish, false));
				}
			});
			Debug.Log("Adding results. New count: " + this.resultsData.results.Count);
			// This call indexes rows 1 to resultsCount - 1, so it must follow the append above.
			this.AddNpcClassicResults();
			this.SortResults();
			this.CalcWinnings(this.tournamentData.EntryFee);
			this.ResultsToClassicStandings();
			this.resultsData.RecordsLoaded = true;
			this.classicData.Save();
			this.CheckPlayerClassicStatus();
		}

		private void SortResults()
		{
			this.resultsData.results = (from x in this.resultsData.results
			orderby x.total descending
			select x).ToList<TournamentResult>();
		}

		/// <summary>
		/// Applies the cut by the 1-based PlayerPosition: top 50 after week one, top 20 after week
		/// two, and week three always ends the classic. Qualifying sets qualified, so RestartGame
		/// charges no fee, and missing the cut resets ClassicData.
		/// </summary>
		private void CheckPlayerClassicStatus()
		{
			switch (this.classicData.WeeksDone)
			{
			case 1:
				if (this.resultsData.PlayerPosition <= 50)
				{
					GlobalCommon.AlertBox("You've made the cut!", "Congrats! You've qualified for the next round.");
					this.replayButtonText.UpdateText("Next Round");
					this.classicData.qualified = true;
				}
				else
				{
					GlobalCommon.AlertBox("Disqualified!", "You didn't make the top 50. Better luck next time.");
					this.classicData.Reset();
					this.replayButtonText.UpdateText("New Classic");
				}
				break;
			case 2:
				if (this.resultsData.PlayerPosition <= 20)
				{
					GlobalCommon.AlertBox("In the money!", "Congrats! You've qualified for the final day of the classic.");
					this.replayButtonText.UpdateText("Next Round");
					this.classicData.qualified = true;
				}
				else
				{
					GlobalCommon.AlertBox("Disqualified!", "You didn't make the top 20. Better luck next time.");
					this.classicData.Reset();
					this.replayButtonText.UpdateText("New Classic");
				}
				break;
			case 3:
				this.classicData.Reset();
				this.replayButtonText.UpdateText("New Classic");
				break;
			}
		}

		private void ResultsToClassicStandings()
		{
			Debug.Log("Adding " + this.classicData.Standings.Count + " results to classic standings");
			this.classicData.Standings.Clear();
			this.resultsData.results.ForEach(delegate(TournamentResult res)
			{
				this.classicData.Standings.Add(new ClassicStanding(res.total, res.bigFish, res.name, res.fishCount, res.player));
			});
		}

		/// <summary>
		/// Rows past resultsCount - 1 keep their old totals, and big fish changes only for a
		/// heavier fish.
		/// </summary>
		private void AddNpcClassicResults()
		{
			for (int i = 1; i < this.resultsCount; i++)
			{
				float[] livewell = this.GenerateLivewell();
				if (livewell.Length > 0)
				{
					this.resultsData.results[i].fishCount += livewell.Length;
					this.resultsData.results[i].total += livewell.Sum();
					if (livewell.Max() > this.resultsData.results[i].bigFish)
					{
						this.resultsData.results[i].bigFish = livewell.Max();
					}
				}
			}
		}

		/// <summary>
		/// The first two NPC rows get fixed names, and the rest get random first-last pairs that
		/// can repeat.
		/// </summary>
		private void NewNpcNames()
		{
			int fixedNamesUsed = 0;
			string[] firsts = this.firstNames.Split(',');
			string[] lasts = this.lastNames.Split(',');
			for (int i = 1; i < this.resultsCount; i++)
			{
				string npcName = string.Empty;
				if (fixedNamesUsed < 2)
				{
					npcName = ((fixedNamesUsed == 0) ? "Hank Bristow" : "June Carver");
					fixedNamesUsed++;
				}
				else
				{
					npcName = firsts[UnityEngine.Random.Range(0, firsts.Length)] + " " + lasts[UnityEngine.Random.Range(0, lasts.Length)];
				}
				this.resultsData.results.Add(new TournamentResult(npcName));
			}
		}

		private float[] GenerateLivewell()
		{
			int fishCount;
			if (this.tournamentData.Mode == GameMode.Classic)
			{
				// Integer Range excludes the maximum, so this draws 0 to 11. After clamping, 5 to
				// 11 all become 5, which gives a full livewell on 7 of 12 draws.
				fishCount = UnityEngine.Random.Range(0, 12);
			}
			else
			{
				// Draws -1 to 9. Clamping turns -1 and 0 into an empty livewell (2 of 11 draws)
				// and turns 5 to 9 into five fish.
				fishCount = UnityEngine.Random.Range(-1, 10);
			}
			fishCount = Mathf.Clamp(fishCount, 0, 5);
			float[] weights = new float[fishCount];
			for (int i = 0; i < fishCount; i++)
			{
				// Rounds to hundredths, so 3.14159 becomes 3.14.
				weights[i] = Mathf.Round(UnityEngine.Random.Range(this.minFish, this.maxFish) * 100f) / 100f;
			}
			return weights;
		}

		/// <summary>
		/// The pot is the entry fee times the field size. For example, a fee of 100 with 20
		/// entrants gives a pot of 2000, 440 for first place and a 200 big-fish bonus outside
		/// Classic.
		/// </summary>
		private void CalcWinnings(float entryAmt)
		{
			// Classic weeks one and two skip payouts, achievements, stats and saving.
			if (this.tournamentData.Mode == GameMode.Classic && this.classicData.WeeksDone < 3)
			{
				return;
			}
			List<TournamentResult> results = this.resultsData.results;
			float pot = entryAmt * results.Count;
			float bigFishPayout;
			if (this.tournamentData.Mode == GameMode.Classic)
			{
				bigFishPayout = pot * 0.04f;
			}
			else
			{
				bigFishPayout = pot * 0.1f;
			}
			float playerWinnings = 0f;
			int playerPlace = 0;
			float[] payoutRates;
			if (this.tournamentData.Mode == GameMode.Classic)
			{
				// The twenty classic rates sum to 1.0, so the 4% big-fish bonus is paid on top.
				payoutRates = new float[]
				{
					0.16f,
					0.1f,
					0.085f,
					0.075f,
					0.065f,
					0.052f,
					0.047f,
					0.044f,
					0.042f,
					0.04f,
					0.038f,
					0.036f,
					0.034f,
					0.032f,
					0.03f,
					0.028f,
					0.026f,
					0.024f,
					0.022f,
					0.02f
				};
			}
			else
			{
				// These seven rates sum to 0.90, leaving the 10% big-fish bonus to complete the
				// pot.
				payoutRates = new float[]
				{
					0.22f,
					0.18f,
					0.15f,
					0.13f,
					0.12f,
					0.05f,
					0.05f
				};
			}
			// Every row tied at the largest big fish gets the full bonus.
			float maxBigFish = results.Max((TournamentResult m) => m.bigFish);
			for (int i = 0; i < results.Count; i++)
			{
				// playerPlace is 0-based, so 0 means first place in every method called below.
				if (playerPlace == 0 && results[i].player)
				{
					playerPlace = i;
				}
				// Rows past the rate table are paid nothing.
				if (i < payoutRates.Length)
				{
					results[i].Payout = pot * payoutRates[i];
					if (results[i].player)
					{
						this.scoreData.AddCash(pot * payoutRates[i]);
						playerWinnings = results[i].Payout;
					}
				}
				else
				{
					results[i].Payout = 0f;
				}
				if (results[i].player)
				{
					Debug.Log("Max: " + maxBigFish + " BF: " + results[i].bigFish + " Pay: " + bigFishPayout);
				}
				if (results[i].bigFish == maxBigFish)
				{
					results[i].Payout += bigFishPayout;
					if (results[i].player)
					{
						this.scoreData.AddCash(bigFishPayout);
						playerWinnings += bigFishPayout;
					}
				}
			}
			this.CheckPlaceAchievements(playerPlace);
			this.CheckWeightAchievements(this.scoreData.TotalWeight, this.scoreData.GetLargestFish(), this.scoreData.FishCount, playerPlace);
			this.UpdateStats(playerPlace, playerWinnings);
			this.scoreData.SaveStats();
			this.scoreData.Save();
		}

		/// <summary>
		/// Plays a crowd sound by 0-based place: 0, then 1 to 6, then 7 to 24, then later places.
		/// At Professional, places 0 to 2 count toward the "Pro" Win25/50/100 goals; elsewhere only
		/// a win counts.
		/// </summary>
		private void CheckPlaceAchievements(int place)
		{
			if (place == 0)
			{
				AudioController.instance.PlaySound("CrowdCheer1");
			}
			else if (place <= 6)
			{
				AudioController.instance.PlaySound("CrowdCheer2");
			}
			else if (place <= 24)
			{
				AudioController.instance.PlaySound("CrowdCheer3");
			}
			else
			{
				AudioController.instance.PlaySound("CrowdBoo");
			}
			bool isPro = this.tournamentData.Difficulty == Difficulty.Professional;
			int winPlaceLimit = (!isPro) ? 0 : 2;
			if (place == 0)
			{
				AchievementController.ReportProgress("Winner" + (int)this.tournamentData.Difficulty, 1);
			}
			if (place <= winPlaceLimit)
			{
				string aid = (!isPro) ? string.Empty : "Pro";
				AchievementController.ReportProgress("Win25" + aid, 1);
				AchievementController.ReportProgress("Win50" + aid, 1);
				AchievementController.ReportProgress("Win100" + aid, 1);
			}
		}

		/// <summary>
		/// Thresholds stack: a 21.0 big fish reports BigFish10, BigFish15 and BigFish20. Winning
		/// with 3 fish reports both Only4 and Only3.
		/// </summary>
		private void CheckWeightAchievements(float total, float bigFish, float count, int place)
		{
			if (bigFish >= 10f)
			{
				AchievementController.ReportProgress("BigFish10", 1);
			}
			if (bigFish >= 15f)
			{
				AchievementController.ReportProgress("BigFish15", 1);
			}
			if (bigFish >= 20f)
			{
				AchievementController.ReportProgress("BigFish20", 1);
			}
			if (bigFish > 22.25f)
			{
				AchievementController.ReportProgress("BigFishRecord", 1);
			}
			if (place == 0 && count < 5f)
			{
				AchievementController.ReportProgress("Only4", 1);
			}
			if (place == 0 && count < 4f)
			{
				AchievementController.ReportProgress("Only3", 1);
			}
			if (total >= 40.0)
			{
				AchievementController.ReportProgress("Weigh40", 1);
			}
			if (total >= 50.0)
			{
				AchievementController.ReportProgress("Weigh50", 1);
			}
			if (total >= 60.0)
			{
				AchievementController.ReportProgress("Weigh60", 1);
			}
		}

		/// <summary>
		/// place is 0-based, so place &lt;= 2 is a top-three finish, and Analytics receives place +
		/// 1.
		/// </summary>
		private void UpdateStats(int place, float winnings)
		{
			PlayerStats stats = this.scoreData.Stats;
			stats.txFinished++;
			if (place == 0)
			{
				stats.txWon++;
			}
			if (place <= 2)
			{
				stats.txTop3++;
			}
			if (winnings > 0f)
			{
				stats.txCashout++;
				stats.totalWinnings += winnings;
			}
			if (this.scoreData.TotalWeight > stats.bestTotalWeight)
			{
				stats.bestTotalWeight = this.scoreData.TotalWeight;
			}
			if (this.scoreData.GetLargestFish() > stats.bestBass)
			{
				stats.bestBass = this.scoreData.GetLargestFish();
			}
			string eventName = "tournament.completed";
			Dictionary<string, object> eventData = new Dictionary<string, object>();
			eventData.Add("Tournament Level", this.tournamentData.Difficulty);
			eventData.Add("Weight", this.scoreData.TotalWeight);
			eventData.Add("Big Fish", this.scoreData.GetLargestFish());
			eventData.Add("Placement", place + 1);
			eventData.Add("Winnings", winnings);
			Analytics.CustomEvent(eventName, eventData);
		}

		private void ShowList()
		{
			foreach (TournamentResult result in this.resultsData.results)
			{
				Debug.Log("<b>Name:</b> " + result.name + " <b>Count:</b> " + result.fishCount + " <b>Total:</b> " + result.total
					+ " <b>BF:</b> " + result.bigFish + " <b>Payout:</b> " + result.Payout.ToString("$0") + " <b>Player:</b> " + result.player);
			}
		}

		/// <summary>
		/// The board ids append the difficulty's integer value.
		/// </summary>
		private void CheckForRecords(int totalWeight, int bigFish)
		{
			Debug.Log("Checking for new records");
			LeaderboardController.ReportScoreWithGlobalID("TW_" + (int)this.tournamentData.Difficulty, totalWeight);
			LeaderboardController.ReportScoreWithGlobalID("BF_" + (int)this.tournamentData.Difficulty, bigFish);
		}

		/// <summary>
		/// With the default 20 entrants, State raises the field to 30 and Professional to 40.
		/// Professional also scales the fish bounds from 0.75-12 to 0.975-15.6. Classic forces 100
		/// entrants but keeps the scaled weights.
		/// </summary>
		private void SetParams()
		{
			switch (this.tournamentData.Difficulty)
			{
			case Difficulty.Professional:
				this.resultsCount += 20;
				this.maxFish *= 1.3f;
				this.minFish *= 1.3f;
				break;
			case Difficulty.State:
				this.resultsCount += 10;
				this.maxFish *= 1.2f;
				this.minFish *= 1.2f;
				break;
			}
			if (this.tournamentData.Mode == GameMode.Classic)
			{
				this.resultsCount = 100;
			}
		}
	}
}
