using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// Scriptable object for the line
	/// </summary>
    [CreateAssetMenuAttribute (fileName = "New Line", menuName = "Player Items/Line")]
    public class LinePlayerItem : PlayerItem
    {
		/// <summary>
		/// Line Color
		/// </summary>
	    public Gradient lineColor;

		/// <summary>
		/// Settings for how it impacts fishing (strike chance and hook setting)
		/// </summary>
	    [Tooltip("Percentage of time to add or subtract from strike chance"), Range (-50, 100)]
	    public int strikeChanceModifier;
	    /// <summary>
	    /// For example, 50 extends the green zone by half its time.
	    /// </summary>
	    [Tooltip("Percentage of time added to green zone on strike bar"), Range(0, 200)]
	    public int hookSetModifier;

		[Header("Display")]
	    [Range(0.005f, 0.01f)] public float lineWidth = 0.0075f;

		[Header("Stat Modifiers")]
	    public int lineStrength = 20;

        protected override void Activate()
        {
        }
    }
}
