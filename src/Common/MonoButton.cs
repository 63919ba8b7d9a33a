/*
 * Awake wires the required Button's onClick to the subclass's OnClick, so an override of Awake
 * must call the base.
 */
namespace Garsara.Common {
    using UnityEngine;
    using UnityEngine.UI;

    [RequireComponent(typeof(Button))]
    public abstract class MonoButton : MonoBehaviour, IMonoButton {

        Button button;
        public abstract void OnClick();

        protected virtual void Awake() {
            button = GetComponent<Button>();
            button.onClick.AddListener(OnClick);
        }
    }
}
