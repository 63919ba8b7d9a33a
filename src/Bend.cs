using UnityEngine;

namespace Garsara
{
	/// <summary>
	/// Holds the rod's points from butt to tip in world space. The points set in the scene are the
	/// straight rod, relative to this object; while bending, each point is drawn toward the lure,
	/// the butt not at all and the tip by bendAmount.
	/// </summary>
	public class Bend : MonoBehaviour
	{
		public Vector3[] pts;
		public Transform lure;
		public float bendAmount = 0.5f;
		public bool doBend;

		private Vector3[] straight;
		private BendController controller;

		void Awake()
		{
			controller = GameObject.FindGameObjectWithTag("Rod Controller").GetComponent<BendController>();
			straight = (Vector3[])pts.Clone();
		}

		void Update()
		{
			doBend = controller.doBend;
			float pull = doBend ? bendAmount : 0f;

			for (int i = 0; i < pts.Length; i++)
			{
				// The pull grows with the square of the distance along the rod.
				float t = (float)i / Mathf.Max(pts.Length - 1, 1);
				pts[i] = Vector3.MoveTowards(transform.position + straight[i], lure.position, pull * t * t);
			}
		}
	}
}
