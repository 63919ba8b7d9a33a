// Stand-in for Unity UI's Selectable and Button: Press() plays a click, which runs onClick only when interactable, active and enabled.
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Selectable : MonoBehaviour {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void Press() {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }
}
