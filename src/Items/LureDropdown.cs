/*
 * Lets the player pick an owned lure. The base class fills the options, SetValue selects the
 * equipped lure, and OnClick equips the chosen name and saves the loadout.
 */
using TMPro;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public class LureDropdown : PurchasedItemDropdown
    {
        protected override void Awake()
        {
            base.Awake();
            itemType = ItemType.Lure;
        }

        public override void OnClick()
        {
            var mgr = PlayerItemMgr.instance;
            // The item is looked up by display name, so two items sharing a name both resolve to
            // the first in the catalogue.
            mgr.activeLure = (LurePlayerItem) mgr.GetItemByName(dropdown.options[dropdown.value].text);
            mgr.SaveLoadout();
        }

        protected override void SetValue()
        {
            for (var i = 0; i < dropdown.options.Count; i++)
            {
                if (dropdown.options[i].text == PlayerItemMgr.instance.activeLure.name)
                {
                    dropdown.value = i;
                }
            }
        }
    }
}
