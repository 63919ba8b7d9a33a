// Stand-in for Unity Ads (Monetization): every placement is ready after Initialize; Show prints the placement and reports Finished.
namespace UnityEngine.Monetization {
    public enum ShowResult { Failed, Skipped, Finished }

    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class PlacementContent {
        protected readonly string placementId;
        internal PlacementContent(string placementId) { this.placementId = placementId; }
    }

    public class ShowAdPlacementContent : PlacementContent {
        internal ShowAdPlacementContent(string placementId) : base(placementId) { }

        public void Show() { Debug.Log("Ad shown: " + placementId); }

        public void Show(ShowAdFinishCallback finishCallback) {
            Show();
            // Always Finished here; Unity Ads may also report Skipped or Failed.
            finishCallback?.Invoke(ShowResult.Finished);
        }
    }

    public static class Monetization {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady(string placementId) => initialized;

        public static PlacementContent GetPlacementContent(string placementId) {
            return initialized ? new ShowAdPlacementContent(placementId) : null;
        }
    }
}
