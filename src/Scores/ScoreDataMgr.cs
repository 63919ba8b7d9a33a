/*
 * Holds alertText for RecordScoreAlertText and, in Start, calls LoadRecords when ScoreData says
 * records are not yet loaded.
 */
using UnityEngine;

namespace Garsara.Scores
{
    public class ScoreDataMgr : MonoBehaviour
    {
        private ScoreData data;
        public string alertText = string.Empty;

        void Awake() {
            data = ScoreData.instance;
        }

        void Start()
        {
            if (!data.RecordsLoaded) {
                LoadRecords();
            }
        }

        public void LoadRecords() {
        }
    }
}
