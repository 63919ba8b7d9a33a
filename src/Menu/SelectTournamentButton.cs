/*
 * Writes this button's difficulty and mode into the shared tournament data and marks it
 * unsponsored; for modes other than Tournament it also starts play at once by loading the level
 * loader scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Garsara.Gameplay;
using Garsara.Common;
using Garsara.Audio;
using Garsara.Scores;

namespace Garsara.Menu
{
	/// <summary>
	/// The button that starts the tournament
	/// </summary>
    public class SelectTournamentButton : MonoBehaviour
    {
        public Difficulty level;
        public GameMode mode;

        public void SetLevel()
        {
            TournamentData td = TournamentData.instance;
            td.Difficulty = this.level;
            td.Mode = this.mode;
            td.isSponsored = false;

            // Tournament mode stops after setting the data, and no scene is loaded here.
            if (mode != GameMode.Tournament)
            {
                // Classic charges its entry fee and saves the scores; any other mode shows an ad
                // instead.
                if (mode == GameMode.Classic)
                {
                    ScoreData sd = ScoreData.instance;

                    sd.SubtractCash(td.GetClassicEntryFee ());
                    sd.Save();
                }
                else
                {
                    Ads.Show();
                }

                AudioController.instance.PlaySound("BoatPass");
                SceneManager.LoadSceneAsync((int)BaseScene.LevelLoader);
            }
        }
    }
}
