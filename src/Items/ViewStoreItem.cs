/*
 * Detail panel for the store's current item. On enable, it shows the long description and then
 * either Purchased with the buy button disabled, or the price with the button enabled only when
 * cash covers the cost.
 */
using Garsara.Common;
using Garsara.Scores;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Items
{
    public class ViewStoreItem : MonoBehaviour
    {
        public Text longDescription;

        public Text priceText;

        public Button button;

        private PlayerItem item;

        private void OnEnable()
        {
            if (StoreController.instance == null)
            {
                return;
            }

            item = StoreController.instance.currentItem;
            // With no item selected yet, the panel keeps whatever text it showed before.
            if (item == null)
            {
                return;
            }
            SetValues();
        }

        public void SetValues()
        {
            longDescription.text = item.longDescription;
            if (PlayerItemMgr.instance.IsItemPurchased(item))
            {
                priceText.text = "Purchased";
                button.interactable = false;
            }
            else
            {
                priceText.text = "Buy: " + item.cost.ToString("$#,##0.00");
                // Cash exactly equal to the cost still enables the button.
                button.interactable = ScoreData.instance.MyCash >= item.cost;
            }
        }
    }
}
