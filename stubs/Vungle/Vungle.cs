// Stand-in for the Vungle video-ad SDK: an ad is always available; playing and closing are printed, and an ad ends a frame later, watched to the end.
using UnityEngine;

public static class Vungle
{
	// Raised when an ad closes; true for an incentivized ad watched to the end (its reward is earned).
	public static event System.Action<bool> onAdFinishedEvent;

	public static void init(string appId)
	{
		Debug.Log("Vungle: init " + appId);
	}

	public static bool isAdvertAvailable()
	{
		return true;
	}

	public static void playAd(bool incentivized)
	{
		Debug.Log("Vungle: playing " + (incentivized ? "incentivized " : "") + "ad");
		SdkCallbacks.Later(delegate
		{
			Debug.Log("Vungle: ad watched and closed");
			if (onAdFinishedEvent != null)
				onAdFinishedEvent(incentivized);
		});
	}
}
