/*
 * Spawns one environment zone's water, ground and structure prefabs as children, one per frame,
 * and keeps this object wrapped around the player along x. Every EnvironmentData.checkTime seconds
 * it recomputes a window centred on EnvironmentData.playerX. If its x has left that window, it
 * jumps by zoneSize × zoneCount to the other side. loaded turns true after the last structure is
 * instantiated.
 */
using System.Collections;
using Garsara.Gameplay;
using UnityEngine;

namespace Garsara.LevelBuilder {
	public class EnvironmentController : MonoBehaviour {
		public Vector3 startLocation = SC.v30;
		public EnvironmentZone environmentZone;
		public int zoneCount = 3;
		public float zoneSize = 140f;
		public float buffer = 0.5f;
		public bool loaded = false;

		float currentX = 0f;
		PlayArea playArea = new PlayArea();

		void Start() {
			transform.position = startLocation;
			currentX = startLocation.x;

			StartCoroutine(CheckPosition());
			StartCoroutine(SpawnZone());
		}

		IEnumerator CheckPosition() {
			CalcEdges();
			if (currentX < playArea.left) {
				Vector3 pos = transform.position;
				// Example: zoneSize 140 and zoneCount 3 with playerX 0 give a left edge of -210.5,
				// so an x of -300 jumps by 420 to 120.
				pos.x = currentX + (zoneSize * zoneCount);
				transform.position = pos;
				currentX = pos.x;
			}
			else if (currentX > playArea.right) {
				Vector3 pos = transform.position;
				pos.x = currentX - (zoneSize * zoneCount);
				transform.position = pos;
				currentX = pos.x;
			}

			yield return new WaitForSeconds(EnvironmentData.checkTime);
			// Relaunches itself instead of looping, so each check runs as a new coroutine.
			StartCoroutine(CheckPosition());
		}

		void CalcEdges() {
			float playWidth = zoneCount * zoneSize;
			playArea.left = EnvironmentData.playerX - (playWidth / 2f) - buffer;
			playArea.right = EnvironmentData.playerX + (playWidth / 2f) + buffer;
		}

		public virtual IEnumerator SpawnZone() {
			// Each yield puts one instantiation on its own frame.
			yield return null;

			if (environmentZone.waterPrefab != null) {
				Instantiate(environmentZone.waterPrefab, transform);
			}

			yield return null;

			if (environmentZone.groundPrefab != null) {
				Instantiate(environmentZone.groundPrefab, transform);
			}

			StartCoroutine(SpawnStructure(0));
		}

		IEnumerator SpawnStructure(int step) {
			// With an empty structure list, loaded is set on the first call.
			if (step >= environmentZone.structureObjects.Count) {
				loaded = true;
				yield break;
			}

			yield return null;
			Instantiate(environmentZone.structureObjects[step], transform);
			++step;
			StartCoroutine(SpawnStructure(step));
		}
	}
}
