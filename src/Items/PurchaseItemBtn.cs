/*
 * Buys the store's current item. If the item is already owned, nothing happens. Otherwise it is
 * recorded as owned, and a hull also grants its default outboard and trolling motor. The cost is
 * then deducted and saved, and UI events refresh the cash display and the item views.
 */
using Garsara.Common;
using Garsara.Scores;
using Garsara.Tutorial;
using DoozyUI;
using UnityEngine;

namespace Garsara.Items
{
    public class PurchaseItemBtn : MonoButton
    {
        public override void OnClick()
        {
            var playerItemManager = PlayerItemMgr.instance;
            var toPurchase = StoreController.instance.currentItem;
            // Returning early keeps an owned item from being charged again; with Unlocked set
            // every item counts as owned, so nothing is bought.
            if (playerItemManager.IsItemPurchased(toPurchase))
            {
                return;
            }
            playerItemManager.PurchaseItem(toPurchase);
            if (toPurchase.itemType == ItemType.Hull) {
                var boatItem = (BoatPlayerItem) toPurchase;
                playerItemManager.PurchaseItem(boatItem.defaultOutboardMotor);
                playerItemManager.PurchaseItem(boatItem.defaultTrollingMotor);
            }
            playerItemManager.PurchaseItem(toPurchase);
            
            ScoreData.instance.SubtractCash(toPurchase.cost);
            ScoreData.instance.Save();
            
            GlobalCommon.AlertBox("Item purchased", "Thanks for shopping. Enjoy your new " + toPurchase.name + "!");
            
            UIManager.SendGameEvent("UpdateCash");
            UIManager.SendGameEvent("ItemPurchased");

            Instructions.instance.Key = 27;
        }
    }
}
