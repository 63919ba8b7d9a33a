/*
 * On wake, moves the object to the selected spot's playerStartX and keeps its y and z; with no
 * spot set it stays where it is.
 */
using Garsara.Gameplay;
using UnityEngine;

namespace Garsara.LevelBuilder {
	public class SetStartPosition : MonoBehaviour {
		void Awake() {
			if (TournamentData.instance.spot != null) {
				transform.position = new Vector3(TournamentData.instance.spot.playerStartX, transform.position.y, transform.position.z);
			}
		}
	}
}
