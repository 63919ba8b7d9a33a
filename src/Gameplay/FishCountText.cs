/*
 * Shows the fish count from ScoreData and refreshes it on enable and on every scores-updated
 * event. Unsubscribing in OnDisable stops disabled fields from being updated.
 */
using Garsara.Common;
using Garsara.Scores;
using TMPro;

namespace Garsara.Gameplay {

    public class FishCountText : MonoTextField<TextMeshProUGUI> {

        private void OnEnable() {
            UpdateScore();
            ScoresController.scoresUpdatedEvent += UpdateScore;
        }

        private void OnDisable() {
            ScoresController.scoresUpdatedEvent -= UpdateScore;
        }

        private void UpdateScore() {
            UpdateText(ScoreData.instance.FishCount.ToString());
        }

        public override void UpdateText(string text) {
            Field.text =  text;
        }
    }
}
