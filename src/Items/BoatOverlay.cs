using Garsara.Common;
using Garsara.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Items {

    [RequireComponent(typeof(Image))]
    public class BoatOverlay : MonoBehaviour {

        /// <summary>
        /// The deck sprite is read once in Awake from the active boat.
        /// </summary>
        private void Awake() {
            Image img = GetComponent<Image>();
            if (img != null) {
                img.sprite = PlayerItemMgr.instance.activeBoat.boatDeckSprite;
            }
        }
    }
}
