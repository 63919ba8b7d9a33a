/*
 * Base for text fields that display player statistics.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public abstract class StatsField : MonoTextField<TextMeshProUGUI>
    {
        protected PlayerStats stats;

        /// <summary>
        /// Caches the stats object in Awake so subclasses can read it in Start or OnEnable, which
        /// means ScoreData must already exist at that point.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            this.stats = ScoreData.instance.Stats;
        }

        public override void UpdateText(string text)
        {
            this.Field.text = text;
        }
    }
}
