using System;
using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the Lure
	/// </summary>
    [CreateAssetMenuAttribute(fileName = "New Lure", menuName = "Player Items/Lure")]
    public class LurePlayerItem : PlayerItem
    {
		/// <summary>
		/// Color of the lure
		/// </summary>
		[Header("Materials")]
		public Material material;

		/// <summary>
		/// Fish settings
		/// </summary>
		[Header("Stat Modifiers")]
		[Tooltip("Percentage of time to add or subtract from strike chance"), Range(-50,100)]
        public int strikeChanceModifier;
        /// <summary>
        /// For example, -100 would remove all of the fish size and 100 would double it.
        /// </summary>
        [Tooltip("Percentage of increase or decrease to fish size"), Range(-100,100)]
        public int sizeModifier;

        protected override void Activate()
        {
        }
    }
}
