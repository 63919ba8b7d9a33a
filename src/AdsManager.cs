/*
 * Initializes Unity Monetization on Start. ShowAd then starts a coroutine that waits each frame
 * until the requested placement is ready and shows it. Placements other than StartTournament get
 * AdFinished as their callback, which alerts the player through GlobalCommon.AlertBox when the ad
 * was skipped or failed.
 */
namespace Garsara {
    using System.Collections;
    using UnityEngine;
    using UnityEngine.Monetization;
    using Garsara.Common;

    /// <summary>
    /// Shows placements as they become ready; each wait coroutine keeps the placement id it was
    /// started with.
    /// </summary>
    public class AdsManager : MonoSingleton<AdsManager> {

        const string gameId = "YOUR_GAME_ID";
        readonly bool testMode = false;
        string placementId = "StartTournment";

        private void Start() {
            Monetization.Initialize(gameId, testMode);
        }

        public void ShowAd(string id) {
            Debug.LogFormat("Showing ad wtih id: {0}", id);

            placementId = id;
            StartCoroutine(WaitForAd(id));
        }

        IEnumerator WaitForAd(string placementId) {
            // Polls once per frame with no timeout, so a placement that never becomes ready keeps
            // this coroutine running for as long as the component runs.
            while (!Monetization.IsReady(placementId)) {
                yield return null;
            }

            // The cast gives null for content that is not a ShowAdPlacementContent, and then
            // nothing is shown.
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;

            if (ad != null) {
                if (placementId == "StartTournament")
                    ad.Show();
                else
                    ad.Show(AdFinished);
            }
        }

        void AdFinished(ShowResult result) {
            string redirectMessage = string.Empty;

            switch (result) {
                case ShowResult.Finished:
                    Debug.Log("Ad completed successfully");
                    break;
                case ShowResult.Skipped:
                    redirectMessage = "The ad was skipped before reaching the end.";
                    break;
                case ShowResult.Failed:
                    redirectMessage = "The ad failed to be shown.";
                    break;
            }

            // Finished leaves the message empty, so only Skipped and Failed raise the alert.
            if (redirectMessage != string.Empty) {
                GlobalCommon.AlertBox("Error", redirectMessage);
                Debug.Log(redirectMessage);
            }
        }
    }
}
