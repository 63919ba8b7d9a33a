/*
 * Lets the player pick an owned reel. The base class fills the options, SetValue selects the
 * equipped reel, and OnClick equips the chosen name and saves the loadout.
 */
using TMPro;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public class ReelDropdown : PurchasedItemDropdown
    {
        protected override void Awake()
        {
            base.Awake();
            itemType = ItemType.Reel;
        }

        public override void OnClick()
        {
            var mgr = PlayerItemMgr.instance;
            mgr.activeReel = (ReelPlayerItem) mgr.GetItemByName(dropdown.options[dropdown.value].text);
            mgr.SaveLoadout();
        }

        /// <summary>
        /// If several options share the equipped name, the loop keeps the last match.
        /// </summary>
        protected override void SetValue()
        {
            for (var i = 0; i < dropdown.options.Count; i++)
            {
                if (dropdown.options[i].text == PlayerItemMgr.instance.activeReel.name)
                {
                    dropdown.value = i;
                }
            }
        }
    }
}
