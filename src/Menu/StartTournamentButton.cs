using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Garsara.Gameplay;
using Garsara.Common;
using Garsara.Audio;
using Garsara.Scores;

namespace Garsara.Menu
{
    [RequireComponent(typeof(Button))]
    public class StartTournamentButton : MonoBehaviour
    {
		/// <summary>
		/// Whether this tournament was sponsored (free - as in beer) or not
		/// </summary>
        public bool isSponsored;

        TournamentData td;
        private Button button;

        void Awake()
        {
            // Cached once, so the singleton must already exist before this Awake runs.
            td = TournamentData.instance;
        }

		/// <summary>
		/// Runs when the tournament is started.
		/// </summary>
        public void OnClick()
        {
            // Sponsored entry is paid for by a rewarded ad instead of cash, and the scene loads
            // without waiting for the ad result.
            if (this.isSponsored)
            {
                Ads.ShowRewarded ();
            }
            else
            {
                ScoreData sd = ScoreData.instance;
                // The fee is taken again from the current difficulty; CheckCash should have
                // disabled the button when cash falls short.
                sd.SubtractCash (td.GetEntryFee (td.Difficulty));
                sd.Save ();

                Ads.Show ();
            }

            // Stored so that the play scene can tell a sponsored run from a paid one.
            TournamentData.instance.isSponsored = isSponsored;

            AudioController.instance.PlaySound("BoatPass");
            // Same play scene index as SelectTournamentButton.
            SceneManager.LoadSceneAsync((int)BaseScene.LevelLoader);
        }

		/// <summary>
		/// Checks whether the player has enough cash or not. If not, the tournament cannot start.
		/// </summary>
        public void CheckCash()
        {
            if(this.button == null)
            {
                this.button = this.gameObject.GetComponent<Button> ();
            }

            // Equal cash is enough, for example 500 cash against a 500 fee.
            this.button.interactable = ScoreData.instance.MyCash >= td.GetEntryFee(td.Difficulty);
        }
    }
}
