/*
 * Settings toggle that flips developer mode through a DevModeController on the object tagged
 * "GameController", then relabels itself from GameData's DevMode flag: labelText[0] when on, [1]
 * when off.
 */
using UnityEngine;
using Garsara.Common;

namespace Garsara.Menu
{
    public class DevModeButton : SettingsToggle
    {
        private DevModeController controller;

        public override void OnToggle()
        {
            // With no labels set, a click neither toggles the mode nor updates the text.
            if (this.labelText == null)
                return;

            this.SetDevMode ();
            this.ShowValue ();
        }

        public override void ShowValue()
        {
            int index = (GameData.instance.DevMode) ? 0 : 1;

            this.UpdateText(this.labelText[index]);
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }

        private void SetDevMode()
        {
            // The controller is looked up lazily and cached; if the lookup fails it stays null and
            // is looked up again on the next click.
            if(this.controller == null)
            {
                this.SetController();
            }
            this.controller.ToggleDevMode ();
        }

        private void SetController()
        {
            GameObject go = GameObject.FindGameObjectWithTag("GameController");

            if(go == null)
            {
                Debug.LogWarning ("Controller object not found");
                return;
            }

            this.controller = go.GetComponent<DevModeController> ();

            if(this.controller == null)
            {
                Debug.LogWarning ("DevModeController not found");
            }
        }
    }
}
