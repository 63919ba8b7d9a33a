/*
 * Lets the player pick an owned trolling motor whose voltage exactly matches the active boat's
 * maxVoltage. LoadList filters by that voltage, SetValue selects the equipped motor, and OnClick
 * equips the chosen one and saves the loadout.
 */
using System.Collections;
using TMPro;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public class TrollDropdown : PurchasedItemDropdown
    {
        protected override void Awake()
        {
            base.Awake();
            itemType = ItemType.TrollingMotor;
        }
        public override void OnClick()
        {
            var mgr = PlayerItemMgr.instance;
            mgr.activeTrollingMotor = (TrollingPlayerItem) mgr.GetItemByName(dropdown.options[dropdown.value].text);
            mgr.SaveLoadout();
        }

        protected override void SetValue()
        {
            for (var i = 0; i < dropdown.options.Count; i++)
            {
                {
                    if (dropdown.options[i].text == PlayerItemMgr.instance.activeTrollingMotor.name)
                    {
                        dropdown.value = i;
                    }
                }
            }
        }

        /// <summary>
        /// Public entry that rebuilds the list while the object stays enabled, so a change to the
        /// active boat's voltage can be reflected.
        /// </summary>
        public void Listener()
        {
            StartCoroutine(LoadList());
        }
        /// <summary>
        /// Overrides the base list with the voltage-filtered one; activeBoat must be set.
        /// </summary>
        protected override IEnumerator LoadList()
        {
            yield return null;
            var mgr = PlayerItemMgr.instance;
            dropdown.ClearOptions();
            dropdown.AddOptions(mgr.PurchasedTrollingList(mgr.activeBoat.maxVoltage));
            SetValue();
        }
    }
}
