/*
 * Shows the tournament's GameTime as minutes and seconds, and clears the stored time when it
 * wakes.
 */
using Garsara.Common;
using TMPro;
using UnityEngine;

namespace Garsara.Gameplay {

    public class TimeText : MonoTextField<TextMeshProUGUI> {
        private TournamentData data;
        private string disp = "00:00";

        /// <summary>
        /// Caches TournamentData.instance on wake, and Update reads it every frame.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            data = TournamentData.instance;
            data.ClearTime();
        }

        private void Update() {
            // The display is not refreshed while the mode is Practice.
            if (data.Mode != GameMode.Practice) {
                FormatTime();
                UpdateText(disp);
            }
        }

        private void FormatTime() {
            float time = data.GameTime;
            // For example, 125.7 seconds shows as "02:05", and a negative time clamps each part to
            // "00".
            disp = Mathf.Max(Mathf.Floor(time / 60), 0).ToString("00") + ":"
             + Mathf.Max(Mathf.Floor(time % 60), 0).ToString("00");
        }

        public override void UpdateText(string text) {
            Field.text = text;
        }
    }
}
