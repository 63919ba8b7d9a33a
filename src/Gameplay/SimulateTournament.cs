/*
 * On click, adds five 15 lb fish and subtracts GameTime minus one from the time; with GameTime 90
 * it subtracts 89.
 */
using Garsara.Scores;
using UnityEngine;

namespace Garsara.Gameplay {

    public class SimulateTournament : MonoBehaviour {

        public void OnClick() {

            for (int i = 0; i < 5; i++) {
                ScoreData.instance.AddFish(15.0f);

            }

            float time = TournamentData.instance.GameTime;
            time -= 1;
            TournamentData.instance.SubtractTime(time);
        }
    }
}
