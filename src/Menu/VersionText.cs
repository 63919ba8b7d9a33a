/*
 * Shows the edition name and app version on two lines, refreshed on each enable or when
 * SetVersionText is called.
 */
using UnityEngine;
using TMPro;
using Garsara.Common;

namespace Garsara.Menu
{
    public class VersionText : MonoTextField<TextMeshProUGUI>
    {
        void OnEnable()
        {
            this.SetVersionText ();
        }

        public void SetVersionText()
        {
            string s = this.EditionString (GameData.instance.PremiumType);

            // For an Unlocked player this gives "Unlocked Edition", a line break, then "v "
            // followed by Application.version.
            s += " Edition" + "\nv " + Application.version;

            UpdateText(s);
        }

        public override void UpdateText(string text)
        {
            this.Field.text = text;
        }

        /// <summary>
        /// Maps the premium type to the display name used in the first line.
        /// </summary>
        string EditionString(Editions edition)
        {
            string r = string.Empty;
            switch (edition)
            {
                case Editions.Founder:
                    r = "Founder";
                    break;
                case Editions.Unlocked:
                    r = "Unlocked";
                    break;
                case Editions.Sponsored:
                    r = "Sponsored";
                    break;
                case Editions.Traveler:
                    r = "Traveler";
                    break;
                // Any edition value not listed above reads as "Standard".
                default:
                    r = "Standard";
                    break;
            }

            return r;
        }
    }
}
