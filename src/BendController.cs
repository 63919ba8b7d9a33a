using UnityEngine;
using Garsara.Common;
using Garsara.Gameplay;

namespace Garsara
{
	/// <summary>
	/// Sits on the object tagged "Rod Controller". The rod bends while the line is in use, in the
	/// same states in which DrawLine follows the rod tip.
	/// </summary>
	public class BendController : MonoBehaviour
	{
		public bool doBend;

		private GameplayController owner;

		void Awake()
		{
			owner = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>();
		}

		void Update()
		{
			MonoState state = owner.CurrentState;
			doBend = state is CastGameplayState || state is RetrieveGameplayState || state is StrikeGameplayState ||
				state is HooksetGameplayState || state is FightGameplayState;
		}
	}
}
