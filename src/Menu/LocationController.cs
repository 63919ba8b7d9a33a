using Garsara.Gameplay;
using Garsara.LevelBuilder;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Menu
{
	/// <summary>
	/// This controls the location button in the location menu in the Menu scene
	/// </summary>
    public class LocationController : MonoBehaviour
    {
        /// <summary>
        /// The data object that populates this object
        /// </summary>
        public LocationData location;
        public Text titleField;
        public Text descriptionField;
        public Image image;

		/// <summary>
		/// Runs when the object is activated. Populates fields with location info
		/// </summary>
        public void OnEnable()
        {
            // A button with no location assigned keeps whatever text and image the scene gave it.
            if (this.location == null)
                return;

            // Shows a plural only above one spot, for example "Lake - 1 spot" or "Lake - 3 spots";
            // zero spots also reads as "spot".
            this.titleField.text = string.Format ("{0} - <i>{1} spot{2}</i>", this.location.name, this.location.spots.Count, (this.location.spots.Count > 1) ? "s" : string.Empty);
            this.descriptionField.text = this.location.description;
            this.image.sprite = this.location.icon;
        }

		/// <summary>
		/// Runs when the player clicks the object.
		/// </summary>
        public void OnButtonClick()
        {
            // Only records the choice; the next menu reads it back from TournamentData.
            TournamentData.instance.location = this.location;
        }
    }
}
