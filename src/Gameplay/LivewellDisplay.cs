/*
 * Hides a panel at startup, then toggles it on each "Livewell" gameplay event.
 */
using UnityEngine;

namespace Garsara.Gameplay
{
    public class LivewellDisplay : GameplayEventListener
    {
        public GameObject panel;

        void Awake()
        {
            panel.SetActive(false);
        }

        protected override void OnEvent(string e)
        {
            if(e == "Livewell")
            {
                // Repeated events alternate the panel between shown and hidden.
                panel.SetActive(!panel.activeSelf);
            }
        }
    }
}
