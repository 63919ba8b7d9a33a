/*
 * Shows the best total weight at Start with " lbs" appended, using the number's default
 * formatting.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public class TotalWeightStatText : StatsField
    {
        void Start()
        {
            this.UpdateText(this.stats.bestTotalWeight.ToString() + " lbs");
        }
    }
}
