/*
 * Defines a reel asset that adds a line-strength percentage and a retrieve speed to the shared
 * item fields, and can be created from the Player Items asset menu.
 */
using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the reel
	/// </summary>
    [CreateAssetMenuAttribute (fileName = "New Reel", menuName = "Player Items/Reel")]
    public class ReelPlayerItem : PlayerItem
    {
        [Tooltip("Percentage of strength added to line base"),Range(0, 100)]
		public int lineStrengthModifier;
		
		/// <summary>
		/// Other settings
		/// </summary>
		[Header("Stat Modifiers")]
        [Tooltip("How fast the line comes back towards the boat"), Range(0.1f, 5f)]
        public float retrieveSpeed = 3f;

        protected override void Activate()
        {
        }
    }
}
