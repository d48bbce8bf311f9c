// Stand-in for Unity Ads: an ad service, so it only prints what it would show. An ad is ready once
// Initialize has run.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode) { initialized = true; }

		public static bool IsReady() { return initialized; }

		public static void Show() { Debug.Log("[ads] Unity Ads video shown"); }
	}
}
