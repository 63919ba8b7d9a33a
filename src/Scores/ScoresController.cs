/*
 * Raises three static events (scores loaded, results loaded and scores updated), each only when it
 * has listeners. Listeners subscribe on the type itself, but raising an event needs an instance.
 * ScoreData finds that instance by the GameController tag, LivewellEntryText listens for updates
 * and RecordScoreText listens for loads.
 */
using UnityEngine;

namespace Garsara.Scores
{
    public class ScoresController : MonoBehaviour
    {
        public delegate void ScoresLoadedAction();
        public static event ScoresLoadedAction scoresLoadedEvent;

        public delegate void ResultsLoadedAction();
        public static event ResultsLoadedAction resultsLoadedEvent;

        public delegate void ScoresUpdatedAction();
        public static event ScoresUpdatedAction scoresUpdatedEvent;

        public void ScoresLoaded()
        {
            if (scoresLoadedEvent != null)
            {
                scoresLoadedEvent();
            }
        }

        public void ResultsLoaded()
        {
            if (resultsLoadedEvent != null)
            {
                resultsLoadedEvent();
            }
        }
        
        public void ScoresUpdated()
        {
            if (scoresUpdatedEvent != null)
            {
                scoresUpdatedEvent();
            }
        }
    }
}
