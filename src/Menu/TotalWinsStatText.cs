/*
 * Shows the number of tournaments won once at Start, with thousands separators.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class TotalWinsStatText : StatsField
    {
        void Start()
        {
            this.UpdateText(this.stats.txWon.ToString("#,##0"));
        }
    }
}
