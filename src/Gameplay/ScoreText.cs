/*
 * Shows the total weight from ScoreData with two decimals, so 12.5 appears as "12.50 lbs". It
 * refreshes on enable and on each scores-updated event.
 */
using Garsara.Common;
using Garsara.Scores;
using TMPro;

namespace Garsara.Gameplay {

    public class ScoreText : MonoTextField<TextMeshProUGUI> {

        private void OnEnable() {
            UpdateScore();
            ScoresController.scoresUpdatedEvent += UpdateScore;
        }

        private void OnDisable() {
            ScoresController.scoresUpdatedEvent -= UpdateScore;
        }

        private void UpdateScore() {
            UpdateText(ScoreData.instance.TotalWeight.ToString("F2") + " lbs");
        }

        public override void UpdateText(string text) {
            Field.text = text;
        }
    }
}
