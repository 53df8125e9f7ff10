using UnityEngine;

/// <summary>
/// Connects to Tapjoy with the Android app id and secret when it is made.
/// </summary>
public class OTapJoyHandler : Singleton<OTapJoyHandler>
{
	private void Awake()
	{
		Tapjoy.Connect(OGameConfig.TAPJOY_ANDROID, OGameConfig.TAPJOY_APPSECRET_ANDROID);
	}
}
