using Garsara.Common;

namespace Garsara.Gameplay {

    public class StrikeBarDisplay : BarDisplay {

        protected override void OnGameEvent(string e) {
            base.OnGameEvent(e);

            switch (e) {
                // Missed and catch fall through to setHook, and all three hide the bar. It shows
                // only on strike at State and above, matching where the strike state runs.
                case "missed":

                case "catch":

                case "setHook":
                    HideBar();
                    break;
                case "strike":
                    if (TournamentData.instance.Difficulty >= Difficulty.State) {
                        ShowBar();
                    }
                    break;
            }
        }
    }
}
