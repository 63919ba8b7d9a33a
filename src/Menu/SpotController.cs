using Garsara.Gameplay;
using Garsara.LevelBuilder;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Menu
{
	/// <summary>
	/// This controls the spot button in the location menu in the Menu scene
	/// </summary>
    public class SpotController : MonoBehaviour
    {
		/// <summary>
		/// The spot displayed by this button
		/// </summary>
        public SpotData spot;
        public Text titleField;
        public Text descriptionField;
        public Image image;

		/// <summary>
		/// Runs when the object is activated. Populates fields with spot info.
		/// </summary>
        public void OnEnable()
        {
            // No spot assigned leaves the button as laid out in the scene.
            if (this.spot == null)
                return;

			// Append premium status to name
            string name =  spot.name;
			// For example, "Cove (Premium)" or "Cove (Free)".
			name += (spot.isPremium) ? " (Premium)" : " (Free)";

            this.titleField.text = name;
            this.descriptionField.text = this.spot.description;
            this.image.sprite = spot.icon;

			// Must run after the fields are set so access is checked each time the button is
			// shown.
			CheckStatus ();
        }

		/// <summary>
		/// Runs when the player clicks the object. Sets the spot to this spot.
		/// </summary>
        public void OnButtonClick()
        {
            // Only records the choice; the tournament start reads it from TournamentData.
            TournamentData.instance.spot = this.spot;
        }

		/// <summary>
		/// Verifies that the player has access to the spot. If this is a premium spot, the premium version has to be unlocked for this spot
		/// to be clickable.
		/// </summary>
        public void CheckStatus()
        {
            // Any premium edition unlocks every premium spot; the edition tier plays no part here.
            if (this.spot.isPremium && !GameData.instance.Premium)
            {
				// Disable the button if premium and locked
                this.gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
				// Show the button if free or premium and unlocked
                this.gameObject.GetComponent<Button>().interactable = true;
            }
        }
    }
}
