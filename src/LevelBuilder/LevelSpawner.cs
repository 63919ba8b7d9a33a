/*
 * Spawns the current spot's environment prefabs one per frame. It then checks each frame until
 * every spawned controller reports loaded, and only then adds the Player scene on top of the
 * current one.
 */
using System.Collections;
using System.Collections.Generic;
using Garsara.Gameplay;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garsara.LevelBuilder {
	public class LevelSpawner : MonoBehaviour {
		public SpotData spotData;
		[HideInInspector] public EnvironmentController[] envControllers;

		void Awake() {
			// A tournament spot overrides the inspector-assigned spotData; otherwise the assigned
			// asset is used.
			if (TournamentData.instance.spot != null) {
				spotData = TournamentData.instance.spot;
			}
		}

		IEnumerator Start() {
			List<GameObject> eo = spotData.environmentObjects;
			int len = eo.Count;

			envControllers = new EnvironmentController[len];
			for (int i = 0; i < len; i++) {
				// Yielding before each Instantiate spreads the spawning out to one object per
				// frame.
				yield return null;
				GameObject go = Instantiate(eo[i]);
				EnvironmentController ec = go.GetComponent<EnvironmentController>();
				if (ec == null)
					Debug.LogError("Environmental Objects must have a controller attached");

				envControllers[i] = ec;
			}

			StartCoroutine(CheckReady());
		}

		IEnumerator CheckReady() {
			yield return null;

			bool allLoaded = true;
			int len = envControllers.Length;
			for (int i = 0; i < len; i++) {
				if (!envControllers[i].loaded)
					allLoaded = false;
			}

			if (allLoaded) {
				SceneManager.LoadSceneAsync((int)BaseScene.Player, LoadSceneMode.Additive);
			}
			else {
				// Re-checks next frame by starting a fresh coroutine.
				StartCoroutine(CheckReady());
			}
		}
	}
}
