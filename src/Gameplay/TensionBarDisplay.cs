/*
 * Shows the tension bar when a fight starts and hides it on the snagged, trolling and catch
 * events, which share one case.
 */
using Garsara.Common;

namespace Garsara.Gameplay {

    public class TensionBarDisplay : BarDisplay {

        protected override void OnGameEvent(string e) {
            base.OnGameEvent(e);

            switch (e) {
                case "snagged":

                case "trolling":

                case "catch":
                    HideBar();
                    break;

                case "fight":
                    ShowBar();
                    break;
            }
        }
    }
}
