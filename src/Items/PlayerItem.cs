using UnityEngine;

namespace Garsara.Items
{
    /// <summary>
	/// This parent object to other player items. Used to define base fields
	/// </summary>
    public abstract class PlayerItem : ScriptableObject
    {
        [Header("Basic Information")]
        public ItemType itemType;
        /// <summary>
        /// Stored in the purchase and loadout saves; the dropdowns look items up by asset name.
        /// </summary>
        public string uid;

        [Header("Store Information")]
        [TextArea]
        public string shortDescription;
        [TextArea]
        public string longDescription;
        public Sprite thumbnailImage;
        /// <summary>
        /// Store price as a float.
        /// </summary>
        public float cost;

        [Header("Model")]
        public GameObject model;

        protected abstract void Activate();
    }
}
