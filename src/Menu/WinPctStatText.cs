/*
 * Shows wins as a percentage of finished tournaments, set once at Start.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class WinPctStatText : StatsField
    {
        void Start()
        {
            // With no finished tournaments the division would be by zero, so "0%" is shown
            // instead.
            if(this.stats.txWon == 0 || this.stats.txFinished == 0)
            {
                this.UpdateText("0%");
                return;
            }
            float val = (this.stats.txWon * 100) / this.stats.txFinished;

            this.UpdateText(val.ToString() + "%");
        }
    }
}
