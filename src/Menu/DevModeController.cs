/*
 * Applies the stored dev-mode setting. When on, it spawns a console prefab from Resources; when
 * off, it destroys that prefab. Either way it raises settingEvent with the new state.
 */
using Garsara.Audio;
using Garsara.Common;
using UnityEngine;

namespace Garsara.Menu {
	public class DevModeController : MonoBehaviour {
		public delegate void DevSettingAction(bool e);
		public static event DevSettingAction settingEvent;
		GameData data;

		GameObject FPSCounter;

		void Awake() {
			data = GameData.instance;
		}

		void Start() {
			SetDevMode(data.DevMode);
		}

		void SetDevMode(bool on) {
			if (on) {
				// The null check keeps repeated calls with on = true from spawning a second
				// console.
				if (FPSCounter == null)
					FPSCounter = Instantiate(Resources.Load<GameObject>("General/sumConsole"));
			}
			else {
				if (FPSCounter)
					Destroy(FPSCounter.gameObject);
			}

			if (settingEvent != null)
				settingEvent(on);
		}

		/// <summary>
		/// Listeners get settingEvent twice per toggle, once from SetDevMode and again below.
		/// </summary>
		public void ToggleDevMode() {
			AudioController.instance.PlaySound("MenuButton");
			data.ToggleSetting("DevMode");
			SetDevMode(data.DevMode);

			if (settingEvent != null)
				settingEvent(data.DevMode);
		}
	}
}
