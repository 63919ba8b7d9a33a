/*
 * Settings toggle that flips the audio controller's "SFX" setting and labels itself from SfxOn:
 * labelText[0] when on, [1] when off.
 */
using UnityEngine;
using Garsara.Audio;
using Garsara.Common;

namespace Garsara.Menu
{
    public class GameSoundsButton : SettingsToggle
    {
        public override void OnToggle()
        {
            AudioController.instance.ToggleSetting ("SFX");

            if (this.labelText == null)
                return;

            this.ShowValue ();
        }

        public override void ShowValue()
        {
            // Without an audio controller the label keeps whatever text it already had.
            if (AudioController.instance != null)
            {
                int index = (AudioController.instance.SfxOn) ? 0 : 1;

                this.UpdateText(this.labelText[index]);
            }
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
