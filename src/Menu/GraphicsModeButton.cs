/*
 * Settings toggle that cycles GameData's "Quality" setting and labels itself with the text for the
 * current quality level.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;

namespace Garsara.Menu
{
    public class GraphicsModeButton : SettingsToggle
    {
        public override void OnToggle()
        {
            GameData.instance.ToggleSetting ("Quality");

            if (this.labelText == null)
                return;

            this.ShowValue ();
        }

        public override void ShowValue()
        {
            // The quality level indexes labelText directly, so it needs one entry per quality
            // level, starting with level 0.
            int index = QualitySettings.GetQualityLevel ();

            this.UpdateText(this.labelText[index]);
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
