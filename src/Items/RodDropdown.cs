/*
 * Lets the player pick an owned rod. The base class fills the options, SetValue selects the
 * equipped rod, and OnClick equips the chosen name and saves the loadout.
 */
using TMPro;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public class RodDropdown : PurchasedItemDropdown
    {
        protected override void Awake()
        {
            base.Awake();
            itemType = ItemType.Rod;
        }

        public override void OnClick()
        {
            PlayerItemMgr mgr = PlayerItemMgr.instance;
            // A name with no match gives null, which leaves the rod slot empty and makes
            // SaveLoadout throw.
            mgr.activeRod = (RodPlayerItem) mgr.GetItemByName(dropdown.options[dropdown.value].text);
            mgr.SaveLoadout();
        }

        protected override void SetValue()
        {
            for (var i = 0; i < dropdown.options.Count; i++)
            {
                if (dropdown.options[i].text == PlayerItemMgr.instance.activeRod.name)
                {
                    dropdown.value = i;
                }
            }
        }
    }
}
