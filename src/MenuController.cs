/*
 * Menu actions for loading a scene by build index and for quitting. LoadLevel plays a click if
 * audio exists and shows a loading screen, which is instantiated from Resources the first time and
 * reactivated afterwards. It then loads the scene after one frame.
 */
using System.Collections;
using System.Collections.Generic;
using Garsara.Audio;
using Garsara.Common;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoController {
	GameObject loadscreen;

	public virtual void LoadLevel(int level) {
		if (AudioController.instance != null) {
			AudioController.instance.PlaySound("MenuButton");
		}
		Debug.Log("Loading level " + level);

		if (loadscreen == null)
			loadscreen = Instantiate(Resources.Load<GameObject>("General/LoadScreen"));
		else
			loadscreen.SetActive(true);

		StartCoroutine(AsynchLoad(level));
	}

	public virtual void Quit() {
		// Unlike LoadLevel, this does not check that AudioController.instance exists.
		AudioController.instance.PlaySound("MenuButton");
		Debug.Log("Exit game called");
		Application.Quit();
	}

	IEnumerator AsynchLoad(int level) {
		// Gives the loading screen one frame to appear before LoadScene is called.
		yield return null;
		SceneManager.LoadScene(level);
	}
}
