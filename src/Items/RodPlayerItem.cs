/*
 * Defines a rod asset with a shaft material, hook-set and line-strength percentages and a cast
 * accuracy range, and sets its own item type to Rod.
 */
using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the Rod
	/// </summary>
    [CreateAssetMenuAttribute(fileName = "Fishing Rod", menuName = "Player Items/Fishing Rod")]
    public class RodPlayerItem : PlayerItem
    {
		/// <summary>
		/// Color of the rod
		/// </summary>
		[Header("Materials")]
		public Material shaftMaterial;

		/// <summary>
		/// Affect gameplay
		/// </summary>
		[Header("Stat Modifiers")]
		[Tooltip("Percentage of time added to green zone on strike bar"), Range(0, 200)]
        public int hookSetModifier;
        [Tooltip("Percentage of strength added to line base"), Range(0, 100)]
        public int lineStrengthModifier;
        [Tooltip("Accuracy range in meters (0 is perfect)"), Range(0, 2)]
        public float accuracyRange = 1;

        protected override void Activate()
        {
        }

        /// <summary>
        /// ScriptableObject Awake runs when the asset instance is created or loaded, so any item
        /// type chosen in the inspector is replaced with Rod.
        /// </summary>
        protected virtual void Awake()
        {
            this.itemType = ItemType.Rod;
        }
    }
}
