// A plain stand-in for the ad networks: it prints each request as one line and shows nothing.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show(string placementId) => Debug.Log("Ad: " + placementId);

		public static class Banner
		{
			public static void Hide() => Debug.Log("Ad: hide banner");
		}
	}
}
