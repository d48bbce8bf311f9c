// Stand-in for Unity Ads: an ad service, so it only prints what it would do. An ad is ready once
// Initialize has run.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode) { initialized = true; Debug.Log("[ads] Unity Ads initialized for game " + appId); }

		public static bool IsReady() { return initialized; }

		public static void Show() { Debug.Log("[ads] Unity Ads video shown"); }
	}
}
