/*
 * Button handler that shows a rewarded ad when asked.
 */
using UnityEngine;

namespace Garsara.Menu
{
    public class WatchAd : MonoBehaviour
    {
        public void ShowAd()
        {
            Ads.ShowRewarded ();
        }
    }
}
