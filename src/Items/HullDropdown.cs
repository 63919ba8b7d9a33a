/*
 * Swaps the player's boat from a purchased-items dropdown: a click resolves the chosen option's
 * text to an item by asset name, sets both motors to that boat's defaults, saves the loadout and
 * raises "HullChanged".
 */
using DoozyUI;
using Garsara.Common;
using UnityEngine.UI;
using UnityEngine;

namespace Garsara.Items
{
	public class HullDropdown : PurchasedItemDropdown
	{
		protected override void Awake()
		{
			base.Awake ();

			this.itemType = ItemType.Hull;
		}

		public override void OnClick()
		{
			PlayerItemMgr iMgr = PlayerItemMgr.instance;

			iMgr.activeBoat = (BoatPlayerItem)iMgr.GetItemByName (this.dropdown.options[this.dropdown.value].text);
			iMgr.activeTrollingMotor = iMgr.activeBoat.defaultTrollingMotor;
			iMgr.activeOutboard = iMgr.activeBoat.defaultOutboardMotor;

			iMgr.SaveLoadout ();

			UIManager.SendGameEvent("HullChanged");
		}

		protected override void SetValue()
		{
			for (int i = 0; i < this.dropdown.options.Count; i++)
			{
				// If no option matches the boat's name, the selection stays as it was.
				if (this.dropdown.options[i].text == PlayerItemMgr.instance.activeBoat.name)
				{
					this.dropdown.value = i;
				}
			}
		}
	}
}
