/*
 * Submits a score to a platform leaderboard only when it beats the player's own stored best, and
 * opens the leaderboard screen. ReportScoreWithGlobalID first loads player-centred scores and
 * takes the local user's value as the best. Inside that callback it reports the new score and
 * shows an alert once the service accepts it. Nothing is reported while
 * GameData.instance.Leaderboards is false or when the ID gives no leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

namespace Garsara.Scores
{
    public class LeaderboardController : MonoBehaviour
    {
        //  The method would be invoked after view gets dismissed.
        static GameServiceViewClosed OnLeaderboardViewClosed = (string _error) =>
        {
            Debug.Log("Leaderboard view dismissed.");
            Debug.Log(string.Format("Error= {0}.", _error));
        };

        public static void ReportScoreWithGlobalID(string gid, int score)
        {
            if (!GameData.instance.Leaderboards)
            {
                return;
            }
            var leaderboard = NPBinding.GameServices.CreateLeaderboardWithGlobalID(gid);
            // Stays 0 when no local score comes back, so any positive score is then reported; the
            // load callback updates it before the comparison.
            long playerHighScore = 0;
            if (leaderboard != null) {
                // Caps how many entries the load fetches; only the local user's score is used.
                leaderboard.MaxResults = 25;

                leaderboard.LoadPlayerCenteredScores((Score[] _scores, Score _localUserScore, string _error) =>
                {
                    Debug.Log("Load leaderboard scores request finished.");
                    Debug.Log(string.Format("Error= {0}.", _error));

                    // check for scores
                    if (_scores != null)
                    {
                        int length  = _scores.Length;

                        Debug.Log(string.Format("Total of {0} score entries were loaded.", length));
                        Debug.Log(string.Format("Local user score= {0}.", (_localUserScore == null) ? "NULL" : _localUserScore.ToString()));
                        if (_localUserScore != null)
                        {
                            playerHighScore = _localUserScore.Value;
                            Debug.Log("Player High Score:" + _localUserScore.Value);
                        }
                    }
                    // Runs even when the load failed: with a stored best of 120, a score of 150 is
                    // reported and a score of 120 is not.
                    if (score > playerHighScore)
                    {
                        NPBinding.GameServices.ReportScoreWithGlobalID(gid, score, (bool _success, string _error2) =>
                        { 
                            if (_success)
                            {
                                Debug.Log(string.Format("Request to report score to leaderboard with GID= {0} finished successfully.", gid));
                                Debug.Log(string.Format("New score= {0}.", score));
                                GlobalCommon.AlertBox("New Personal Best", string.Format("A new personal record has been added to the Global Scoreboards!"));
                            }
                            else
                            {
                                Debug.Log(string.Format("Request to report score to leaderboard with GID= {0} failed.", gid));
                                Debug.Log(string.Format("Error= {0}.", _error2));
                            }
                        });
                    }
                });
            }
        }    
        public void ShowLeaderboardUI(string gid)
        {
            Debug.Log("Sending request to show leaderboard: " + gid);
            NPBinding.GameServices.ShowLeaderboardUIWithGlobalID(gid, eLeaderboardTimeScope.ALL_TIME, OnLeaderboardViewClosed);
        }
    }

}
