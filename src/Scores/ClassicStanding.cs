/*
 * Holds one angler's classic result: total weight, biggest fish, name, fish count and whether the
 * row is the player's. ConvertToJSON copies the fields into the Serializable ClassicStandingJSON
 * and serializes that copy, and ClassicData stores one such string per PlayerPrefs key.
 */
using UnityEngine;

namespace Garsara.Scores {
    public class ClassicStanding
    {
        public float total;
        public float bigFish;
        public string name;
		public int count;
        public bool player;

        public ClassicStanding(float totalWeight, float bestBass, string anglerName, int fishCaught, bool player) {
            this.total = totalWeight;
            this.bigFish = bestBass;
            this.name = anglerName;
			this.count = fishCaught;
            this.player = player;
        }
        /// <summary>
        /// Weights are written as numbers. Load reads them back with FromJson&lt;ClassicStanding&gt;,
        /// whose fields are floats.
        /// </summary>
        public string ConvertToJSON() {
            return JsonUtility.ToJson(new ClassicStandingJSON(this.total, this.bigFish, this.name, this.count, this.player));
        }
    }
    /// <summary>
    /// Uses the same field names as ClassicStanding, so text written from this type maps back onto
    /// ClassicStanding by name when loaded.
    /// </summary>
    [System.Serializable]
    public class ClassicStandingJSON {
        public float total;
        public float bigFish;
        public string name;
		public int count;
        public bool player;
        public ClassicStandingJSON(float totalWeight, float bestBass, string anglerName, int fishCaught, bool player) {
            this.total = totalWeight;
            this.bigFish = bestBass;
            this.name = anglerName;
			this.count = fishCaught;
            this.player = player;
        }
    }
}
