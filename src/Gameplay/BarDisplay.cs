/*
 * Swaps the sprite of an Image among a set of bar sprites when GameplayController raises bar-level
 * events. Subclasses use game events to decide when the bar is shown or hidden. The bar starts
 * hidden, and level changes are ignored until ShowBar runs, which also resets the sprite to
 * defaultBar.
 */
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Gameplay {

    public class BarDisplay : MonoBehaviour {
        public Sprite[] bars;
        public int defaultBar = 0;

        private Image img;
        private bool isOn = false;

        private void Awake() {
            img = GetComponent<Image>();
        }

        private void Start() {
            img.enabled = false;
        }

        public virtual void OnEnable() {
            GameplayController.guiBarEvent += OnBarChange;
            GameplayController.gameplayEvent += OnGameEvent;
        }

        public virtual void OnDisable() {
            GameplayController.guiBarEvent -= OnBarChange;
            GameplayController.gameplayEvent -= OnGameEvent;
        }

        /// <summary>
        /// Levels below zero use sprite 0; for example, a level of -2 selects bars[0].
        /// </summary>
        public virtual void OnBarChange(int level) {
            if (isOn) {
                img.sprite = bars[Mathf.Max(level, 0)];
            }
        }

        protected virtual void OnGameEvent(string e) {
        }

        public void ShowBar() {
            img.sprite = bars[defaultBar];
            img.enabled = true;
            isOn = true;
        }

        public void HideBar() {
            img.enabled = false;
            isOn = false;
        }
    }
}
