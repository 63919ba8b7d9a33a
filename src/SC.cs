using UnityEngine;

namespace Garsara
{
	/// <summary>
	/// Shared constant values.
	/// </summary>
	public static class SC
	{
		public static readonly Vector3 v30 = Vector3.zero;
	}
}
