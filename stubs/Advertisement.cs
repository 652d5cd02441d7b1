// Stand-in for Unity Ads: every placement is ready unless a test says not; Show prints it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready = true;

		public static bool IsReady(string placementId) { return ready; }

		public static void Show(string placementId) { System.Console.WriteLine("Ad shown: " + placementId); }
	}
}
