/*
 * Opens the platform achievements view through the native game services binding, and logs when the
 * view closes along with any error it reports.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.GameServices;

namespace Garsara.Menu
{
	public class ShowTrophiesButton : MonoBehaviour
	{
		/// <summary>
		/// Not referenced anywhere.
		/// </summary>
		static GameServiceViewClosed gf;

		public void ShowTrophies()
		{
            Debug.Log("Sending request to show achievements view.");

            // The callback only logs, so closing the view changes no game state.
            GameServiceViewClosed onGameservicesViewClosed = (string _error)=>{
                Debug.Log("Achievements view dismissed.");
                Debug.Log(string.Format("Error= {0}.", _error));
            };

			NPBinding.GameServices.ShowAchievementsUI(onGameservicesViewClosed);
		}
	}
}
