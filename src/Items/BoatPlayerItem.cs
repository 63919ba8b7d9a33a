using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the boat
	/// </summary>
    [CreateAssetMenu(fileName = "New Boat", menuName = "Player Items/Boat")]
    public class BoatPlayerItem : PlayerItem
    {
		/// <summary>
		/// Sprites for the boat
		/// </summary>
		[Header("Sprites")]
        public Sprite boatDeckSprite;

		/// <summary>
		/// Motor settings and defaults
		/// </summary>
		[Header("Motors")]
        public OutboardClass outboardClass;
        /// <summary>
        /// The hull dropdown equips these defaults whenever the boat changes, replacing the
        /// player's motors.
        /// </summary>
        public OutboardPlayerItem defaultOutboardMotor;
        public Voltage maxVoltage;
        public TrollingPlayerItem defaultTrollingMotor;


        protected override void Activate()
        {
        }
    }
}
