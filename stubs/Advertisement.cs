// Stand-in for the Unity Ads service, which is not rebuilt: every placement is ready unless a test
// sets ready to false, and Show prints the placement.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready = true;

		public static bool IsReady(string placementId) { return ready; }

		public static void Show(string placementId) { System.Console.WriteLine("Ad shown: " + placementId); }
	}
}
