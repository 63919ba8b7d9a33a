/*
 * Holds the item the store is showing: StoreItemUI sets it, and the buy button and detail panel
 * read it. A second instance destroys only its component.
 */
using Garsara.Common;
using UnityEngine;

namespace Garsara.Items
{
    public class StoreController : MonoSingleton<StoreController>
    {
        [HideInInspector]
        public PlayerItem currentItem;
        
        protected override void Awake()
        {
            if (instance == null) {
                instance = this;
            } else {
                DestroySelf();
            }
        }

        public override void DestroySelf()
        {
            Destroy(this);
        }
    }
}
