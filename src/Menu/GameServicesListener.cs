/*
 * Makes its button clickable only while leaderboards are enabled in GameData, checked again on
 * each enable and whenever OnEvent is called from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using Garsara.Common;

using VoxelBusters.NativePlugins;

namespace Garsara.Menu
{
    [RequireComponent(typeof(Button))]
	public class GameServicesListener : MonoBehaviour
	{
        private Button button;
		/// <summary>
		/// Called when the object becomes enabled and active.
		/// </summary>
		void OnEnable ()
		{
			this.OnEvent ();
		}

        public void OnEvent()
        {
            // The button is fetched lazily, so OnEvent also works when it is called before
            // OnEnable.
            if (this.button == null)
            {
                this.button = GetComponent<Button>();
            }

            this.button.interactable = GameData.instance.Leaderboards;
        }
	}
}
