/*
 * Holds Inspector-set inputs for a web view demo: a URL, HTML text, JavaScript, an eval string and
 * a list of URL schemes, which defaults to three.
 */
using UnityEngine;
namespace VoxelBusters.NativePlugins.Demo
{
	public class WebViewDemo : NPDisabledFeatureDemo
	{
		[SerializeField]
		private string m_url;

		[SerializeField]
		[Multiline(6)]
		private string m_HTMLString;

		[SerializeField]
		private string m_javaScript;

		[SerializeField]
		private string m_evalString;

		[SerializeField]
		private string[] m_schemeList = new string[]
		{
			"unity",
			"mailto",
			"tel"
		};
	}
}
