using UnityEngine;

/// <summary>
/// The studio's social pages. A followed page is remembered in ODBMgr under "ISLIKED_" plus the
/// network name, the keys SDebugPopup resets.
/// </summary>
public class OFanHandler : Singleton<OFanHandler>
{
	public string getFanURLAndroid(OFanNetwork fanNetwork)
	{
		switch(fanNetwork)
		{
			case OFanNetwork.FACEBOOK:
				return OGameConfig.FACEBOOK_URL_ANDROID;
			case OFanNetwork.TWITTER:
				return OGameConfig.TWITTER_URL_ANDROID;
			case OFanNetwork.GOOGLEPLUS:
				return OGameConfig.GOOGLEPLUS_URL_ANDROID;
		}
		return string.Empty;
	}
	
	public bool isFanPageLiked(OFanNetwork fanNetwork)
	{
		return Singleton<ODBMgr>.Instance.getBool("ISLIKED_" + fanNetwork.ToString(), false);
	}
	
	/// <summary>
	/// Only marks the page as followed; opening the page is left to the caller.
	/// </summary>
	public void likeFanPage(OFanNetwork fanNetwork)
	{
		Singleton<ODBMgr>.Instance.setBool("ISLIKED_" + fanNetwork.ToString(), true);
	}
}
