/*
 * Skips ads when GameData reports AdFree; otherwise hands a fixed placement id to the AdsManager
 * singleton, and only the sponsored one reports its result.
 */
namespace Garsara {
    using UnityEngine;
    using UnityEngine.Monetization;
    using Garsara.Common;

    public static class Ads {

        public static void Show() {
            if (GameData.instance.AdFree) return;

            MonoSingleton<AdsManager>.instance.ShowAd("StartTournament");
        }

        public static void ShowRewarded() {
            if (GameData.instance.AdFree) return;

            MonoSingleton<AdsManager>.instance.ShowAd("SponsoredTournament");
        }

    }
}
