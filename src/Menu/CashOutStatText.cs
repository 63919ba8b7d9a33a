/*
 * Shows the cash-out count once at Start, with thousands separators, so 1234 reads as "1,234".
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class CashOutStatText : StatsField
    {
        void Start()
        {
            this.UpdateText(this.stats.txCashout.ToString("#,##0"));
        }
    }
}
