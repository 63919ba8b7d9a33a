/*
 * Store tile for one item: it shows the name with a price or Purchased, the thumbnail and the
 * short description. Clicking the tile makes it the store's current item for the detail panel. The
 * title is refreshed on each enable, so ownership changes show up.
 */
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Items
{
    public class StoreItemUI : MonoButton
    {
        [Header("Data Object")]
        public PlayerItem playerItem;

        [Header("UI Fields")]
        public Text titleText;
        public Image imageSprite;
        public Text descriptionText;

        protected override void Awake()
        {
            base.Awake();
            if (titleText == null || imageSprite == null || descriptionText == null)
            {
                Debug.LogError("Missing data in Store Item object.");
            }
        }

        protected virtual void Start()
        {
            SetTitle();
            imageSprite.sprite = playerItem.thumbnailImage;
            descriptionText.text = playerItem.shortDescription;
        }

        public void OnEnable()
        {
            SetTitle();
        }

        public void SetTitle()
        {
            // OnEnable can run before the manager exists; Start sets the title again later.
            if (PlayerItemMgr.instance == null)
            {
                return;
            }

            // Custom currency format: a cost of 1500 gives $1,500.00 where the culture groups
            // digits with commas.
            var costText = PlayerItemMgr.instance.IsItemPurchased(playerItem) ? "Purchased" : playerItem.cost.ToString("$#,##0.00");
            
            titleText.text = playerItem.name + " - " + costText;
        }
        
        public override void OnClick()
        {
            StoreController.instance.currentItem = playerItem;
            Debug.Log($"Viewing Item: {playerItem.name}");
        }
    }
}
