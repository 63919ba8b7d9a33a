using Garsara.Scores;
using TMPro;
using UnityEngine;

namespace Garsara.Gameplay {

    /// <summary>
    /// Puts the landed fish into the livewell and shows it on the catch panel, whose button resumes
    /// trolling.
    /// </summary>
    public class CatchController : MonoBehaviour {
        public GameObject panel;
        public TextMeshProUGUI speciesText;
        public TextMeshProUGUI weightText;

        private GameplayController owner;

        private void Awake() {
            owner = GetComponent<GameplayController>();
        }

        public void ShowPanel() {
            Fish fish = owner.CurrentFish;
            ScoreData.instance.AddFish(fish.Weight);
            speciesText.text = fish.Species;
            weightText.text = fish.Weight.ToString("F2") + " lbs";
            panel.SetActive(true);
        }

        public void HidePanel() {
            panel.SetActive(false);
        }
    }
}
