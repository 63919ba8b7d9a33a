/*
 * Shows the best bass weight with two decimals plus " lbs", refreshed each time the object is
 * enabled.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class BigFishStatText : StatsField
    {
        void OnEnable()
        {
            this.UpdateText(this.stats.bestBass.ToString("0.00") + " lbs");
        }
    }
}
