/*
 * Shows timed messages in a TextMeshPro field reached through one shared instance, and each
 * message starts its own clearing timer.
 */
using Garsara.Common;
using System.Collections;
using TMPro;
using UnityEngine;

namespace Garsara.Gameplay {

    public class DialogText : MonoSingleton<DialogText>, ITextField<TextMeshProUGUI> {

        private TextMeshProUGUI field;

        /// <summary>
        /// The component is looked up on the first read, so a field assigned from outside is kept.
        /// </summary>
        public TextMeshProUGUI Field {
            get {
                if (field == null) {
                    field = GetComponent<TextMeshProUGUI>();
                }
                return field;
            }
            set {
                field = value;
            }
        }

        public void DisplayText(string msg, float time) {
            UpdateText(msg);
            StartCoroutine(ClearText(time, msg));
        }

        private System.Collections.IEnumerator ClearText(float time, string msg) {
            yield return new WaitForSeconds(time);

            // A later message replaces the text, so an older timer finds a mismatch and leaves the
            // newer message in place.
            if (Field.text == msg) {
                UpdateText(string.Empty);
            }
        }

        public override void InitInstance() {
            // A second instance calls DestroySelf, and the instance registered first stays.
            if (DialogText.instance == null) {
                DialogText.instance = this;
            } else {
                DestroySelf();
            }
        }

        public void UpdateText(string text) {
            Field.text = text;
        }
    }
}
