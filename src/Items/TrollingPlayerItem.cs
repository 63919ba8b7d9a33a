/*
 * Defines a trolling motor asset with its voltage and four tuning values: an acceleration rate,
 * two forward speeds and a reverse speed.
 */
using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the Trolling motor
	/// </summary>
    [CreateAssetMenuAttribute(fileName = "New Trolling Motor", menuName = "Player Items/Trolling Motor")]
    public class TrollingPlayerItem : PlayerItem
    {
		/// <summary>
		/// Supporrted voltage
		/// </summary>
		[Header("Compatibility")]
        public Voltage voltage;

		/// <summary>
		/// Speed settings
		/// </summary>
		[Header("Stat Modifiers")]
		[Tooltip("Trolling motor acceleration rate")]
        public float trollAcceleration = 0.3f;
        /// <summary>
        /// These initial values only seed newly created assets; existing assets keep the values
        /// saved in them.
        /// </summary>
        [Tooltip("Trolling motor speed 1")]
        public float trollSpeed1 = 0.6f;
        [Tooltip("Trolling motor speed 2")]
        public float trollSpeed2 = 1.2f;
        [Tooltip("Trolling motor reverse speed")]
        public float trollSpeedRev = 0.6f;

        protected override void Activate()
        {
        }
    }
}
