using UnityEngine;

/// <summary>
/// Banner ads through InMobi, with the Android app id.
/// </summary>
public class OInMobiHandler : Singleton<OInMobiHandler>
{
	public void InitMgr()
	{
		InMobi.init(OGameConfig.INMOBI_ANDROID);
	}
	
	public void createBannerAd()
	{
		InMobi.showBanner();
	}
}
