using UnityEngine;
using Garsara.Common;

using VoxelBusters.NativePlugins;

using Garsara.Scores;

namespace Garsara.Menu
{
    public class GameServicesButton : SettingsToggle
    {
        private GameData data;

        protected override void Awake()
        {
            base.Awake ();

            this.data = GameData.instance;
        }

        public override void OnToggle()
        {
            // The flag is flipped before authentication, so it reads true while the request is
            // still running.
            this.data.Leaderboards = !this.data.Leaderboards;

            Debug.Log ("Toggle Leaderboards: " + this.data.Leaderboards);

            if (this.data.Leaderboards)
            {
                this.EnableLeaderboards ();
            }
            else
            {
                // Redundant after the toggle above, but it keeps the off branch explicit.
                this.data.Leaderboards = false;

                this.ShowValue ();
            }
        }

        private void EnableLeaderboards()
        {
            // Already signed in, so no authentication call is needed.
            if (NPBinding.GameServices.LocalUser.IsAuthenticated)
            {
                this.ShowValue ();
                return;
            }

            // If we are not auto aunthenticated, we should perform local user authentication explicitly
            this.UpdateText ("Loading...");

            Debug.Log("Authenticating GameServices");

            // This authentication can help us get playersId, playerName, etc. fields
            // Read: https://VoxelBusters.atlassian.net/wiki/display/NPCOMMON/Authentication for more information about authentication.
            NPBinding.GameServices.LocalUser.Authenticate((bool success, string error) => {
                // Update achievements once auth is complete.
                Debug.Log ("Local user authentication finished.");
                // On success the error is usually empty, yet it is logged anyway.
                Debug.Log ("Error: " + error);
                
                if (success)
                {
                    Debug.Log("Local user details: " + NPBinding.GameServices.LocalUser);

                    // Set again here because the callback may arrive after the flag has been
                    // changed by something else.
                    this.data.Leaderboards = true;

                    //After the user logs-in we will be loading the achievements progress
                    AchievementController.LoadAchievements();

                    this.ShowValue ();
                }
                else
                {
                    // On failure the toggle is undone, so the label shows the off state.
                    this.data.Leaderboards = false;
                    GlobalCommon.AlertBox("Error", "Leaderboards could not be enabled. Error: " + error);

                    this.ShowValue ();
                }
            });
        }

        public override void ShowValue()
        {
            // labelText[0] for enabled, labelText[1] for disabled.
            string s = (this.data.Leaderboards) ? labelText[0] : labelText[1];

            this.UpdateText(s);
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
