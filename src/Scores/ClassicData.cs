/*
 * Holds the classic-mode standings and week count as a single shared instance and keeps them in
 * PlayerPrefs under ClWk and CR0 to CR99, one JSON standing per key. Save writes both, Load
 * rebuilds Standings from whichever keys exist and sets IsLoaded, Reset deletes the keys, and
 * PlayerStanding picks the player's row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Garsara.Scores
{
	public class ClassicData
	{
        public static readonly ClassicData instance = new ClassicData();

		public List<ClassicStanding> Standings { get; set; }
        public int WeeksDone { get; set; }
        public bool IsLoaded { get; protected set; }
        public bool qualified;

		ClassicData()
		{
			IsLoaded = false;
			Standings = new List<ClassicStanding>();
            WeeksDone = 0;
		}

        public void Reset() {
            Debug.Log("Deleting all classic results");
            if (PlayerPrefs.HasKey("ClWk")) { PlayerPrefs.DeleteKey("ClWk"); }
            // WeeksDone and IsLoaded keep their in-memory values even though the ClWk key is
            // deleted.
            string key = string.Empty;

            for (int i = 0; i < 100; i++) {
                key = "CR" + i;
                if (PlayerPrefs.HasKey(key)) { PlayerPrefs.DeleteKey(key); }
            }
            qualified = false;
            Standings = new List<ClassicStanding>();
        }

		public void Save() {
            Debug.Log(string.Format("Saving {0} results for week {1}", Standings.Count, WeeksDone));
            PlayerPrefs.SetInt("ClWk", WeeksDone);
			string key = string.Empty;
			// Writes indexes 0 to 99, so Standings must hold at least 100 entries; any entries
			// past index 99 are not saved.
			for (int i = 0; i < 100; i++) {
				key = "CR" + i;
				PlayerPrefs.SetString (key, Standings[i].ConvertToJSON());
			}
		}
		public void Load() {
            Standings.Clear();
            // Without a ClWk key, WeeksDone keeps its current value.
            if (PlayerPrefs.HasKey("ClWk")) { WeeksDone = PlayerPrefs.GetInt("ClWk"); }
            Debug.Log("Loading results for week " + WeeksDone );
			string key = string.Empty;
			string json = string.Empty;
			for (int i = 0; i < 100; i++) {
				key = "CR" + i;
				// Missing keys are skipped and later standings move down: if only CR0 and CR5
				// exist, they load as indexes 0 and 1.
				if (PlayerPrefs.HasKey (key)) {
					json = PlayerPrefs.GetString (key);
					Standings.Add (JsonUtility.FromJson<ClassicStanding> (json));
				}
			}
            Debug.Log(string.Format("Loaded {0} results for week {1}", Standings.Count, WeeksDone));
            IsLoaded = true;
		}
		public ClassicStanding PlayerStanding()
		{
			// Returns the first row marked player, or null when no row is.
			return Standings.Where(x => x.player == true).FirstOrDefault();
		}
	}
}
