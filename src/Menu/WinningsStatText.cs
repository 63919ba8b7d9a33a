/*
 * Shows total winnings at Start as whole dollars with separators, so 1500 reads as "$1,500".
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class WinningsStatText : StatsField
    {
        void Start()
        {
            this.UpdateText(this.stats.totalWinnings.ToString("$#,##0"));
        }
    }
}
