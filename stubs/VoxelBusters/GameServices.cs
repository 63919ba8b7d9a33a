// Stand-in for VoxelBusters Native Plugins' game services: the local player signs in at once; achievements (with step counts) and leaderboards are ids the host registers; progress and best scores are kept for the run.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VoxelBusters.NativePlugins.GameServices;

namespace VoxelBusters.NativePlugins {
    public delegate void GameServiceViewClosed(string _error);

    public enum eLeaderboardTimeScope { ALL_TIME }

    public class LocalUser {
        public delegate void AuthCompletion(bool _success, string _error);

        public bool IsAuthenticated { get; private set; }

        public void Authenticate(AuthCompletion _onCompletion) {
            IsAuthenticated = true;
            _onCompletion?.Invoke(true, null);
        }
    }

    public class Achievement {
        public delegate void LoadAchievementsCompletion(Achievement[] _achievements, string _error);
        public delegate void ReportProgressCompletion(bool _success, string _error);

        internal Achievement(string globalId) { GlobalIdentifier = globalId; }

        public string GlobalIdentifier { get; }
        public string Identifier => GlobalIdentifier;
        public double PercentageCompleted { get; set; }
    }

    public class AchievementDescription {
        public delegate void LoadAchievementDescriptionsCompletion(AchievementDescription[] _descriptions, string _error);
    }

    public class Score {
        public delegate void ReportScoreCompletion(bool _success, string _error);

        internal Score(long value) { Value = value; }

        public long Value { get; }
    }

    public class Leaderboard {
        public delegate void LoadScoreCompletion(Score[] _scores, Score _localUserScore, string _error);

        readonly string globalId;
        internal Leaderboard(string globalId) { this.globalId = globalId; }

        /// <summary>
        /// Stored only: LoadPlayerCenteredScores never reads it, whereas the plugin uses it to cap
        /// how many scores a load returns.
        /// </summary>
        public int MaxResults { get; set; }

        // Only the local player plays here: the scores are the local player's best, if any.
        public void LoadPlayerCenteredScores(LoadScoreCompletion _onCompletion) {
            long? best = GameServicesApi.best[globalId];
            var score = best.HasValue ? new Score(best.Value) : null;
            _onCompletion?.Invoke(score == null ? new Score[0] : new[] { score }, score, null);
        }
    }
}

namespace VoxelBusters.NativePlugins.GameServices {
    public class GameServicesApi {
        static readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        internal static readonly Dictionary<string, long?> best = new Dictionary<string, long?>();

        // Host settings; registering an id again starts it over.
        public static void RegisterAchievement(string globalId, int steps) {
            GameServicesApi.steps[globalId] = steps;
            progress.Remove(globalId);
        }

        public static void RegisterLeaderboard(string globalId) { best[globalId] = null; }

        public LocalUser LocalUser { get; } = new LocalUser();

        public Achievement CreateAchievementWithGlobalID(string _achievementGID) {
            return steps.ContainsKey(_achievementGID) ? new Achievement(_achievementGID) : null;
        }

        public int GetNoOfStepsForCompletingAchievement(string _achievementGID) {
            return steps.TryGetValue(_achievementGID, out int n) ? n : 0;
        }

        public void ReportProgressWithGlobalID(string _achievementGID, double _progress, Achievement.ReportProgressCompletion _onCompletion) {
            bool known = steps.ContainsKey(_achievementGID);
            if (known) progress[_achievementGID] = _progress;
            _onCompletion?.Invoke(known, known ? null : "Unknown achievement " + _achievementGID);
        }

        public void LoadAchievements(Achievement.LoadAchievementsCompletion _onCompletion) {
            var list = progress.Select(p => new Achievement(p.Key) { PercentageCompleted = p.Value });
            _onCompletion?.Invoke(list.ToArray(), null);
        }

        public void LoadAchievementDescriptions(AchievementDescription.LoadAchievementDescriptionsCompletion _onCompletion) {
            // Gives one empty description per registered id; the plugin's descriptions carry each
            // achievement's details.
            _onCompletion?.Invoke(steps.Keys.Select(_ => new AchievementDescription()).ToArray(), null);
        }

        public Leaderboard CreateLeaderboardWithGlobalID(string _leaderboardGID) {
            return best.ContainsKey(_leaderboardGID) ? new Leaderboard(_leaderboardGID) : null;
        }

        public void ReportScoreWithGlobalID(string _leaderboardGID, long _value, Score.ReportScoreCompletion _onCompletion) {
            bool known = best.TryGetValue(_leaderboardGID, out long? b);
            if (known && (b == null || _value > b)) best[_leaderboardGID] = _value;
            _onCompletion?.Invoke(known, known ? null : "Unknown leaderboard " + _leaderboardGID);
        }

        /// <summary>
        /// Opens no view: it logs each registered id with its stored percent (0 if none) and calls
        /// back at once, whereas the plugin shows the platform's achievements screen and calls back
        /// when it closes.
        /// </summary>
        public void ShowAchievementsUI(GameServiceViewClosed _onCompletion) {
            Debug.Log("Achievements UI: " + string.Join(", ", steps.Keys.Select(id =>
                id + " " + (progress.TryGetValue(id, out double p) ? p : 0).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "%")));
            _onCompletion?.Invoke(null);
        }

        /// <summary>
        /// Likewise only logs the stored best score and calls back at once.
        /// </summary>
        public void ShowLeaderboardUIWithGlobalID(string _leaderboardGID, eLeaderboardTimeScope _timeScope, GameServiceViewClosed _onCompletion) {
            best.TryGetValue(_leaderboardGID, out long? b);
            Debug.Log("Leaderboard UI: " + _leaderboardGID + " best " + (b.HasValue ? b.Value.ToString() : "none"));
            _onCompletion?.Invoke(null);
        }
    }
}
