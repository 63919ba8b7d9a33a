using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the Outboards
	/// </summary>
	[CreateAssetMenuAttribute(fileName = "New Outboard", menuName = "Player Items/Outboard")]
    public class OutboardPlayerItem : PlayerItem
    {
		/// <summary>
		/// Classes that it can fit 
		/// </summary>
		[Header("Compatibility")]
		public OutboardClass outboardClass;

		/// <summary>
		/// Affect gameplay
		/// </summary>
		[Header("Stat Modifiers")]
		[Tooltip("Number of seconds to add to time. Faster boats get more time.")]
        public int bonusTime;

        protected override void Activate()
        {
        }
    }
}
