/*
 * Swaps the active fishing line from a purchased-items dropdown, resolving the chosen option's
 * text to an item by asset name and saving the loadout at once.
 */
using Garsara.Common;
using UnityEngine.UI;
using UnityEngine;

namespace Garsara.Items
{
	public class LineDropdown : PurchasedItemDropdown
	{
		protected override void Awake()
		{
			base.Awake ();

			this.itemType = ItemType.Line;
		}

		public override void OnClick()
		{
			PlayerItemMgr iMgr = PlayerItemMgr.instance;

			iMgr.activeLine = (LinePlayerItem)iMgr.GetItemByName (this.dropdown.options[this.dropdown.value].text);

			iMgr.SaveLoadout ();
		}

		protected override void SetValue()
		{
			for (int i = 0; i < this.dropdown.options.Count; i++)
			{
				// This matches by asset name, not uid, and with duplicate names the last match
				// wins.
				if (this.dropdown.options[i].text == PlayerItemMgr.instance.activeLine.name)
				{
					this.dropdown.value = i;
				}
			}
		}
	}
}
