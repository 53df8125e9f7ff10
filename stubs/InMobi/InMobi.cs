// Stand-in for the InMobi ad SDK (banners): a banner is always available; init and showing are printed.
using UnityEngine;

public static class InMobi
{
	public static void init(string appId)
	{
		Debug.Log("InMobi: init " + appId);
	}

	public static void showBanner()
	{
		Debug.Log("InMobi: banner shown");
	}
}
