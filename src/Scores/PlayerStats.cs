/*
 * Holds the player's lifetime statistics: best total, best bass, total winnings and five
 * tournament counters. ScoreData reads one from the PlayerStats key with JsonUtility and writes
 * ConvertToJSON's output back. The Serializable PlayerStatsJSON copy uses the same field names, so
 * the saved text maps straight onto PlayerStats fields.
 */
using System;
using UnityEngine;

namespace Garsara.Scores
{
    public class PlayerStats
    {
        public float bestTotalWeight;
        public float bestBass;
        public float totalWinnings;
        public int txStarted, txFinished, txCashout, txWon, txTop3;
        public PlayerStats() { }
        /// <summary>
        /// Float values are written as numbers, which LoadStats reads back into the float fields.
        /// </summary>
        public string ConvertToJSON() {
            return JsonUtility.ToJson(new PlayerStatsJSON(this.bestTotalWeight, this.bestBass, this.totalWinnings, this.txStarted, this.txFinished, this.txCashout, this.txWon, this.txTop3));
        }
    }
    [System.Serializable]
    public class PlayerStatsJSON {
        public float bestTotalWeight;
        public float bestBass;
        public float totalWinnings;
        public int txStarted, txFinished, txCashout, txWon, txTop3;
        public PlayerStatsJSON(float bestTotalWeight, float bestBass, float totalWinnings, int txStarted, int txFinished, int txCashout, int txWon, int txTop3) {
            this.bestTotalWeight = bestTotalWeight;
            this.bestBass = bestBass;
            this.totalWinnings = totalWinnings;
            this.txStarted = txStarted;
            this.txFinished = txFinished;
            this.txCashout = txCashout;
            this.txWon = txWon;
            this.txTop3 = txTop3;
        }
    }
}
