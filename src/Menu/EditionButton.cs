using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Menu
{
    [RequireComponent(typeof(Button))]
    public class EditionButton : MonoBehaviour
    {
        public Editions edition;
        private Button button;

        private void OnEnable()
        {
            this.button = GetComponent<Button>();

            CheckEdition();
        }

        /// <summary>
        /// Enables the button only while the player's premium type is below this button's edition,
        /// so the Editions values must be ordered from lowest to highest; this runs on every enable
        /// and whenever CheckEdition is called.
        /// </summary>
        public void CheckEdition()
        {
            // disable it if premium level is at least the edition level
            if (GameData.instance.PremiumType >= this.edition)
            {
                this.button.interactable = false;
            }
            else
            {
                this.button.interactable = true;
            }
        }
    }
}
