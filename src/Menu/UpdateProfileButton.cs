using UnityEngine;
using TMPro;
using Garsara.Common;

namespace Garsara.Menu
{
    public class UpdateProfileButton : MonoBehaviour
    {
        public TextMeshProUGUI inputField;
        public TextMeshProUGUI placeholderField;

        public void OnEnable()
        {
            this.SetTextField ();
        }

        protected void SetTextField()
        {
            // Current initials appear as the placeholder so the input starts empty.
            this.placeholderField.text = GameData.instance.UserInitials;
        }

        public void UpdateProfile()
        {
            // The input's text child ends in a zero-width space, which is not part of the entry.
            string input = this.inputField.text?.Replace("\u200B", "");

            // An empty input keeps the existing initials rather than clearing them.
            if (input == null || input == string.Empty)
                return;

            GameData.instance.SetInitials(input);
            GameData.instance.Save ();
        }
    }
}
