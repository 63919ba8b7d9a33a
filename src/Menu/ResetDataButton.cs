using UnityEngine;
using Garsara.Common;
using Garsara.Items;

namespace Garsara.Menu
{
    public class ResetDataButton : MonoBehaviour
    {
        public void ClearData()
        {
            // Delete everything
            PlayerPrefs.DeleteAll ();
            // Item ownership is cleared along with the prefs.
            PlayerItemMgr.instance.ResetItems ();

            // GameData still holds premium in memory, so it is written back to keep purchases
            // after the wipe.
            if (GameData.instance.Premium)
            {
                GameData.instance.ActivatePremium (GameData.instance.PremiumType);
            }

            // Quit the game for the changes to take effect
            Application.Quit ();
        }
    }
}
