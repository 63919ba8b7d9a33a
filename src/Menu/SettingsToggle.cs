/*
 * Base for settings buttons: on every enable it refreshes its label through ShowValue, provided
 * labels are set, while subclasses define the toggle and how the label is chosen.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;
using Garsara.Scores;

namespace Garsara.Menu
{
    public abstract class SettingsToggle : MonoTextField<TextMeshProUGUI>
    {
        public string[] labelText;

        private void OnEnable()
        {
            if (this.labelText == null)
                return;

            this.ShowValue ();
        }

        public abstract void ShowValue();
        public abstract void OnToggle();
    }
}
