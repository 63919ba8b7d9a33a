/*
 * Keeps the local achievement state in step with the platform's game services: it signs the user
 * in, loads each achievement's completion percentage into the static progress cache and reports
 * new progress. Start and EnableLeaderboards both sign in and then reach LoadAchievements, which
 * fills progress and sets isReady. ReportProgress reads that cache to add step-based percentages,
 * and writes the result back only after the service confirms it. Every report is skipped while
 * GameData.instance.Leaderboards is false.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using VoxelBusters.NativePlugins;

namespace Garsara.Scores
{
    public class AchievementController : MonoBehaviour
    {
        private GameObject loadscreen;
        /// <summary>
        /// Becomes true after the first non-null achievement list arrives and is not cleared
        /// anywhere in this class.
        /// </summary>
        public static bool isReady = false;
        /// <summary>
        /// Completion percentage per achievement Identifier, where 100 or more counts as done;
        /// filled both by LoadAchievements and by confirmed reports.
        /// </summary>
        public static Dictionary<string, double> progress = new Dictionary<string, double>();

        IEnumerator Start()
        {
            // Resumes on the next frame, so GameData and the services are read after the Start
            // methods of objects already in the scene have run.
            yield return null;

            // Load Achievements
            if (GameData.instance.Leaderboards) { // Don't use CheckLeaderboardsEnabled here, since we're just loading achievements as part of game start
                // Signs in only when the player has opted in and is not yet authenticated; an
                // already signed-in user gets no achievement load from here.
                if (!NPBinding.GameServices.LocalUser.IsAuthenticated) {
                    AuthenticateUser();
                }
            }
        }

        /// <summary>
        /// With the flag off, ReportProgress and LeaderboardController.ReportScoreWithGlobalID
        /// return at once.
        /// </summary>
        public void SkipLeaderboards() {
            GameData.instance.Leaderboards = false;
        }
        /// <summary>
        /// Opt-in path: the flag is set once the user is signed in (at once if already), then progress
        /// is loaded. A failure shows an alert and leaves the flag as it was.
        /// </summary>
        public void EnableLeaderboards() {
            // Authenticate local user.
            if (NPBinding.GameServices.LocalUser.IsAuthenticated) { GameData.instance.Leaderboards = true; return; }
            // Reached only when not yet signed in; the early return above sets the flag without
            // calling LoadAchievements, so the cache stays as it was.
            Debug.Log("Authenticating GameServices");
            NPBinding.GameServices.LocalUser.Authenticate((bool success, string error) =>
            {
                Debug.Log("Local user authentication finished.");
                Debug.Log("Error: " + error);
                if (success) {
                    Debug.Log("Local user details: " + NPBinding.GameServices.LocalUser);
                    GameData.instance.Leaderboards = true;
                    LoadAchievements();
                }
                else {
                    GlobalCommon.AlertBox("Error", "Leaderboards could not be enabled. Error: " + error);
                }
            });
        }

        // @step the number of steps to add when dealing with multi-step achievments. base value of one. required to be greater than 0.
        public static void ReportProgress(string globalId, int steps = 1) {
            if (!GameData.instance.Leaderboards) { return; }
            // An unknown ID gives null, and the call ends with a warning before any steps are
            // counted.
            var achievement = NPBinding.GameServices.CreateAchievementWithGlobalID(globalId);
            if (achievement == null) {
                Debug.LogWarning("Achievement not found: " + globalId);
                return;
            }
            // Reporting goes on even when nothing is loaded; a missing cache entry then counts as
            // 0 percent below.
            if (!isReady) { Debug.LogWarning("Achievements are not loaded. Cannot validate " + globalId); }
            // An achievement already cached at 100 percent or more is not reported again.
            if (progress.ContainsKey(achievement.Identifier) && progress[achievement.Identifier] >= 100 ) { return; }
            
            // A one-step achievement goes straight to 100. Otherwise each step adds
            // 100/steps_required percent to the cached value: 4 required steps, 50 cached and
            // steps 1 give 50 + 25 = 75, and with nothing cached steps 2 give 50.
            int steps_required = NPBinding.GameServices.GetNoOfStepsForCompletingAchievement(globalId);
            double percentageCompleted = 100;
            if (steps_required != 1) {
                float single_step_percentage = 100f/steps_required;
                if (progress.ContainsKey(achievement.Identifier)) {
                    percentageCompleted = progress[achievement.Identifier] + (single_step_percentage * steps);
                }
                else {
                    percentageCompleted = (double)single_step_percentage * steps;
                }
            }

            // Sets the value on the local object only; the service receives percentageCompleted
            // through ReportProgressWithGlobalID below.
            achievement.PercentageCompleted = percentageCompleted;

            NPBinding.GameServices.ReportProgressWithGlobalID(globalId, percentageCompleted, (bool _status, string _error) =>
            {
                if (_status)
                {
                    // The cache is updated only after the service confirms, keyed by Identifier.
                    if (progress.ContainsKey(achievement.Identifier)) {
                        progress[achievement.Identifier] = percentageCompleted;
                    }
                    else {
                        progress.Add(achievement.Identifier, percentageCompleted);
                    }
                    Debug.Log(string.Format("Request to report progress of achievement with GID= {0} finished successfully.", globalId));
                    Debug.Log(string.Format("Percentage completed= {0}.", percentageCompleted.ToString()));
                }
                else
                {
                    Debug.Log(string.Format("Request to report progress of achievement with GID= {0} failed. Error: {1}", globalId, _error));
                }
            });
        }
        /// <summary>
        /// Not called anywhere.
        /// </summary>
        static void AnnounceComplete(Achievement achievement) {
            GlobalCommon.AlertBox("New Achievement Completed!", string.Format ("Congratulations, you have added the '{0}' trophy to your list", achievement.GlobalIdentifier)); 
        }
        /// <summary>
        /// Opens the platform achievements screen; the callback only logs when the screen closes.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Debug.Log("Sending request to show achievements view.");
            NPBinding.GameServices.ShowAchievementsUI((string _error) =>
            {
                Debug.Log("Achievements view dismissed.");
                Debug.Log(string.Format("Error= {0}.", _error));
            });
        }

        /// <summary>
        /// Loads the descriptions and only logs each one; nothing is stored.
        /// </summary>
        public static void LoadAchievementDescriptions()
        {
            NPBinding.GameServices.LoadAchievementDescriptions((AchievementDescription[] _descriptions, string _error) =>
            {
                Debug.Log("Request to load achievement descriptions finished.");
                Debug.Log(string.Format("Error= {0}.", _error));

                // check for loaded achievement descriptions
                if (_descriptions != null)
                {
                    int length  = _descriptions.Length;

                    Debug.Log(string.Format("Total loaded descriptions= {0}.", length));

                    for (int _iter = 0; _iter < length; _iter++)
                    {
                        Debug.Log(string.Format("[Index {0}]: {1}", _iter, _descriptions[_iter]));
                    }
                }
            });
        }

        /// <summary>
        /// Fills the progress cache, overwriting entries already there. isReady is set only when the
        /// array is non-null.
        /// </summary>
        public static void LoadAchievements()
        {
            Debug.Log("Begin loading achievements");
            // The result arrives in a callback, so progress and isReady change later, not by the
            // time this method returns.
            NPBinding.GameServices.LoadAchievements((Achievement[] _achievements, string _error) =>
            {
                Debug.Log("Request to load achievements finished.");
                Debug.Log(string.Format("Error= {0}.", _error));
                
                if (_achievements != null) {
                    foreach (Achievement achievement in _achievements) {
                        // Each loaded entry replaces the cached value under its Identifier;
                        // achievements absent from the list keep whatever was cached.
                        progress[achievement.Identifier] = (float) achievement.PercentageCompleted;
                        Debug.Log(string.Format("Progress Loaded - id: {0}, complete: {1}", achievement.Identifier, achievement.PercentageCompleted));
                    }
                    isReady = true;
                }
            });
        }

        /// <summary>
        /// Sign-in used at startup; unlike EnableLeaderboards it never changes the Leaderboards
        /// flag and shows no alert on failure.
        /// </summary>
        public static void AuthenticateUser()
        {
            Debug.Log("Begin user authentication");
            NPBinding.GameServices.LocalUser.Authenticate((bool success, string error) =>
            {
                Debug.Log("Local user authentication finished.");
                Debug.Log("Error: " + error);
                if (success)
                {
                    Debug.Log("Local user details: " + NPBinding.GameServices.LocalUser);
                    // Guards against loading twice.
                    if (!isReady) {
                        LoadAchievements ();
                    }
                }
            });
        }
    }
}
