/*
 * Process-wide singleton holding the current tournament's settings: location and spot, difficulty,
 * mode, cash amounts and a running game clock. Entry fees come from a four-entry table, and
 * Classic mode always uses the last entry. SetDefaults seeds the clock only while isLoaded is
 * false.
 */
using Garsara.LevelBuilder;
using UnityEngine;

namespace Garsara.Gameplay {
	public class TournamentData {
		public static readonly TournamentData instance = new TournamentData();

		public LocationData location;
		public SpotData spot;
		public bool animateCash;
		public float startAmount;
		public float endAmount;
		public bool isLoaded;
		public bool isSponsored;

		/// <summary>
		/// Index 3 is Classic's fee; other lookups cast Difficulty to int.
		/// </summary>
		float[] entryFee = new[] { 100f, 500f, 1500f, 2500f };

		TournamentData() {
			this.Difficulty = Difficulty.Regional;
			Mode = GameMode.Tournament;
		}

		public Difficulty Difficulty { get; set; }
		public GameMode Mode { get; set; }
		public float EntryFee {
			get {
				// Example: Tournament mode with Difficulty cast to 1 returns 500, and Classic
				// returns 2500 whatever the difficulty.
				int index = (Mode == GameMode.Classic) ? 3 : (int)Difficulty;
				return entryFee[index];
			}
		}
		public float GameTime { get; protected set; }

		public void AddTime(float time) { GameTime += time; }
		public void SubtractTime(float time) { GameTime -= time; }
		public void ClearTime() { GameTime = 0f; }

		public void SetDefaults(float gameTime) {
			if (!isLoaded) {
				GameTime = gameTime;
				isLoaded = true;
			}
		}

		public float GetEntryFee(Difficulty difficulty) {
			// A difficulty whose int value is outside 0-3 throws IndexOutOfRangeException.
			int index = (int)difficulty;
			return entryFee[index];
		}

		public float GetClassicEntryFee() {
			return entryFee[3];
		}
	}
}
