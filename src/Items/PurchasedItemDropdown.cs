/*
 * Base for the loadout dropdowns: each enable rebuilds the options from owned names of itemType
 * and then lets the subclass select the equipped entry. Subclasses set itemType in Awake after
 * base.Awake.
 */
using System.Collections;
using TMPro;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public abstract class PurchasedItemDropdown : MonoBehaviour
    {
        protected ItemType itemType;
        protected TMP_Dropdown dropdown;

        protected virtual void Awake()
        {
            dropdown = GetComponent<TMP_Dropdown>();
        }

        protected virtual void OnEnable()
        {
            StartCoroutine(LoadList());
        }

        protected abstract void SetValue();
        public abstract void OnClick();
        
        protected virtual IEnumerator LoadList()
        {
            // Waits one frame, which lets other objects' Start, where the manager loads its saves,
            // run first.
            yield return null;
            dropdown.ClearOptions();
            dropdown.AddOptions(PlayerItemMgr.instance.PurchasedList(itemType));
            SetValue();
        }
    }
}
