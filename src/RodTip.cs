using UnityEngine;
using Garsara.Common;

namespace Garsara
{
	/// <summary>
	/// Responsible for keeping the rod tip position with the Bend.
	/// </summary>
	public class RodTip : MonoBehaviour 
	{
		// Reference to the rod bend
		private Bend		    bend;
		
		// Use this for initialization
		void Awake () 
		{			
			bend = GameObject.Find("RodBend").GetComponent<Bend>();
		}
		
		// Keeps the tip at the last bend point while the rod is bending
		void Update () 
		{			
			// When not bending, the tip keeps its last set position.
			if (bend.doBend){
				SetPosition();
            }
		}

        public void SetPosition ()
		{
			// The bend must hold at least one point.
			transform.position = bend.pts[bend.pts.Length - 1];				
		}


	}
}
