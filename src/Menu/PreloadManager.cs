/*
 * Waits one frame and additively loads the Manager scene, then after startDelay seconds (1.5 by
 * default) loads the Menu scene through the SceneLoader singleton.
 */
using System.Collections;
using UnityEngine;
using DoozyUI;
using UnityEngine.SceneManagement;

namespace Garsara.Menu {
	public class PreloadManager : MonoBehaviour {
		public float startDelay = 1.5f;

		IEnumerator Start() {
			yield return null;
			Singleton<SceneLoader>.Instance.LoadLevelAdditiveAsync((int)BaseScene.Manager);
			yield return new WaitForSeconds(startDelay);
			Singleton<SceneLoader>.Instance.LoadSceneAsync((int)BaseScene.Menu);
		}
	}
}
