/*
 * Lets the player pick an owned outboard that fits the active boat. LoadList limits the options to
 * the boat's outboard class, SetValue selects the equipped outboard, and OnClick equips the chosen
 * one and saves the loadout.
 */
using System.Collections;
using TMPro;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public class OutboardDropdown : PurchasedItemDropdown
    {
        protected override void Awake()
        {
            base.Awake();
            itemType = ItemType.Outboard;
        }
        public override void OnClick()
        {
            var mgr = PlayerItemMgr.instance;
            mgr.activeOutboard = (OutboardPlayerItem) mgr.GetItemByName(dropdown.options[dropdown.value].text);
            mgr.SaveLoadout();
        }

        protected override void SetValue()
        {
            for (var i = 0; i < dropdown.options.Count; i++)
            {
                if (dropdown.options[i].text == PlayerItemMgr.instance.activeOutboard.name)
                {
                    dropdown.value = i;
                }
            }
        }

        /// <summary>
        /// Public entry that rebuilds the list while the object stays enabled, so a change to the
        /// active boat's class can be reflected.
        /// </summary>
        public void Listener()
        {
            StartCoroutine(LoadList());
        }
        /// <summary>
        /// Overrides the base list so only outboards of the active boat's class appear; activeBoat
        /// must be set.
        /// </summary>
        protected override IEnumerator LoadList()
        {
            yield return null;
            var mgr = PlayerItemMgr.instance;
            dropdown.ClearOptions();
            dropdown.AddOptions(mgr.PurchasedOutboardList(mgr.activeBoat.outboardClass));
            SetValue();
        }
    }
}
