/*
 * Keeps the session's score state as a single instance created on first use of the class: a
 * livewell of at most five fish weights with their count and total, the cash balance, the best
 * total ever and lifetime PlayerStats. Creating the instance runs Load, which reads HighScore,
 * Cash and PlayerStats from PlayerPrefs. Livewell changes raise ScoresController's
 * scoresUpdatedEvent through an instance found by the GameController tag. Save and SaveStats write
 * the values back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Garsara.Scores
{
    public class ScoreData
    {
        public static readonly ScoreData instance = new ScoreData();
        
        ScoresController owner;
        public List<float> livewell = new List<float>();
        private float myCash;
        
        public bool HighScoreLoaded { get; protected set; }
        public bool RecordsLoaded { get; set; }
        public bool StatsLoaded { get; set; }

        public int FishCount { get; protected set; }
        public float TotalWeight { get; protected set; }
        public float MyHighScore { get; protected set; }
      
        /// <summary>
        /// Each assignment stores the old balance in PrevCash, so after AddCash or SubtractCash the
        /// change can be read as MyCash minus PrevCash.
        /// </summary>
        public float MyCash { 
            get
            {
                return myCash;
            }
            protected set
            {
                PrevCash = myCash;
                myCash = value;
        }
        }        
        public float PrevCash { get; protected set; }

        public PlayerStats Stats { get; protected set; }

        ScoreData()
        {
            RecordsLoaded = false;
            Load();
        }

        public void Save()
        {
            // The stored best only ever rises; cash is written on every call.
            if (TotalWeight > MyHighScore)
            {
                MyHighScore = TotalWeight;
                PlayerPrefs.SetFloat("HighScore", MyHighScore);
            }
            PlayerPrefs.SetFloat("Cash", MyCash);
        }

        public void Load()
        {
            if (PlayerPrefs.HasKey("HighScore"))
            {
                MyHighScore = PlayerPrefs.GetFloat("HighScore");
            }
            else
            {
                MyHighScore = 0;
            }
            PrevCash = 0;
            if (PlayerPrefs.HasKey("Cash"))
            {
                MyCash = PlayerPrefs.GetFloat("Cash");
            }
            else {
                // With no saved cash, the balance starts from the edition's amount.
                ResetCash();
            }
            HighScoreLoaded = true;
            LoadStats();
        }

        public float GetSmallestFish()
        {
            return (livewell.Count > 0) ? livewell.Min() : 0;
        }
        public float GetLargestFish()
        {
            return (livewell.Count > 0) ? livewell.Max() : 0;    
        }

        public void AddFish(float weight)
        {
            // With five fish held, the lightest is dropped before the new one is added, even when
            // the new one is lighter: 1, 2, 3, 4, 5 plus 0.5 gives 2, 3, 4, 5, 0.5 and a total of
            // 14.5.
            if (livewell.Count >= 5) {
                livewell.Remove(livewell.Min());
            }
            livewell.Add(weight);

            FishCount = livewell.Count;
            // TotalWeight is recomputed from the list, which also undoes any amount taken off by
            // SubtractScore.
            TotalWeight = livewell.Sum();
            ScoresUpdated();
            Debug.Log(string.Format("Added {0} pound fish", weight));
        }

        public void ClearLivewell() {
            livewell.Clear();
            FishCount = 0;
            TotalWeight = 0;
            ScoresUpdated ();
        }

        public void SubtractScore(float points)
        {
            // Lowers only TotalWeight, clamped at 0, so 3 minus 5 gives 0; the livewell is
            // unchanged and no update event is raised.
            TotalWeight = Mathf.Max(TotalWeight - points, 0);
            Debug.Log(string.Format("Removed {0} points", points));
        }

        public void SubtractCash(float amount) {
            Debug.Log("Score: Removing $" + amount);
            MyCash -= amount;
        }

        public void AddCash(float amount) {
            Debug.Log("Score: Adding $" + amount);
            MyCash += amount;
        }
        public void ResetCash() {
            // Editions not listed leave the balance unchanged.
            switch (GameData.instance.PremiumType) {
            case Editions.Standard: 
                MyCash = 400; 
                break;
            case Editions.Traveler: 
                MyCash = 2400; 
                break;
            case Editions.Sponsored: 
                MyCash = 5400; 
                break;
            case Editions.Unlocked: 
                    case Editions.Founder:
                MyCash = 10400; 
                break;
        }
        }
        private void LoadStats() {
            if (PlayerPrefs.HasKey("PlayerStats"))
            {
                string json = PlayerPrefs.GetString("PlayerStats");
                Stats = JsonUtility.FromJson<PlayerStats>(json);
            }
            else {
                Stats = new PlayerStats();
                Stats.bestTotalWeight = Stats.bestBass = Stats.totalWinnings = 0;
                Stats.txStarted = Stats.txFinished = Stats.txWon = Stats.txTop3 = Stats.txCashout = 0;
            }
            StatsLoaded = true;
            Debug.Log("Stats loaded");
        }
        public void SaveStats() {
            // Nothing is written until LoadStats has run.
            if (!StatsLoaded) { return; }
            string json = Stats.ConvertToJSON();
            Debug.Log("Saving stats: " + json);
            PlayerPrefs.SetString("PlayerStats", json);
        }

        void ScoresUpdated()
        {
            // The controller is looked up by tag once and then cached for later calls.
            if (owner == null)
            {
                GameObject gameControllerObj = GameObject.FindGameObjectWithTag("GameController");
                owner = gameControllerObj.GetComponent<ScoresController>();
            }
            if (owner == null)
            {
                Debug.LogWarning("Score Data Controller is not available");
                return;
            }

            owner.ScoresUpdated();
        }
    }
}
