/*
 * Subscribes to scoresLoadedEvent in Start and unsubscribes in OnDisable. Start runs once per
 * component, so an instance that is disabled and then enabled again stays unsubscribed.
 */
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Scores
{
    public class RecordScoreText : MonoBehaviour
    {
        public int place;
        public enum RecordScoreType { score, name };
        public RecordScoreType type = RecordScoreType.score;

        void Awake()
        {
        }
      
        void Start()
        {
            ScoresController.scoresLoadedEvent += OnScoresLoadedEvent;
        }

        void OnDisable()
        {
            ScoresController.scoresLoadedEvent -= OnScoresLoadedEvent;
        }

        public void OnScoresLoadedEvent()
        {
        }
    }
}
