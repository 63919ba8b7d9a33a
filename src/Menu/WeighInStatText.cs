/*
 * Shows the number of finished tournaments once at Start, with thousands separators.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class WeighInStatText : StatsField
    {
        void Start()
        {
            this.UpdateText(this.stats.txFinished.ToString("#,##0"));
        }
    }
}
