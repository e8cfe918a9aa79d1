// Stand-in for the StartApp ad SDK: shows no ad, logs a line for each call.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() => Debug.Log("StartApp: loadAd");

		public static void showAdAndExit()
		{
			Debug.Log("StartApp: showAdAndExit");
			Application.Quit();
		}
	}
}
