/*
 * Pairs a player's initials with a float score as a small value type.
 */
using UnityEngine;

namespace Garsara.Scores {
    public struct HighScore
    {
        public string initials;
        public float score;
        public HighScore(string initials, float score)
        {
            this.initials = initials;
            this.score = score;
        }
    }
}
