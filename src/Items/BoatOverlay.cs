using System.Collections;
using Garsara.Common;
using Garsara.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Items {

    [RequireComponent(typeof(Image))]
    public class BoatOverlay : MonoBehaviour {

        /// <summary>
        /// The deck sprite is read once from the active boat, a frame after the start so that the
        /// item manager's Start has set it.
        /// </summary>
        private IEnumerator Start() {
            yield return null;
            Image img = GetComponent<Image>();
            if (img != null) {
                img.sprite = PlayerItemMgr.instance.activeBoat.boatDeckSprite;
            }
        }
    }
}
