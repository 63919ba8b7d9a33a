/*
 * Settings toggle that flips the audio controller's "Music" setting and labels itself from the
 * EnvOn flag: labelText[0] when on, [1] when off.
 */
using UnityEngine;
using Garsara.Audio;
using Garsara.Common;

namespace Garsara.Menu
{
    public class EnvironmentalSoundsButton : SettingsToggle
    {
        /// <summary>
        /// The setting flips even when no labels are set; only the relabel is skipped.
        /// </summary>
        public override void OnToggle()
        {
            AudioController.instance.ToggleSetting ("Music");

            if (this.labelText == null)
                return;

            this.ShowValue ();
        }

        public override void ShowValue()
        {
            int index = (AudioController.instance.EnvOn) ? 0 : 1;

            this.UpdateText(this.labelText[index]);
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
