using UnityEngine;

/// <summary>
/// Video ads through Vungle, with the Android app id. When an ad closes DidFinishAd is raised, and
/// for an incentivized ad watched to the end DidGetIncentive follows.
/// </summary>
public class OVungleHandler : Singleton<OVungleHandler>
{
	public delegate void VungleEvent();
	
	public static event VungleEvent DidFinishAd;
	public static event VungleEvent DidGetIncentive;
	
	void OnEnable()
	{
		Vungle.onAdFinishedEvent += onAdFinished;
	}
	
	void OnDisable()
	{
		Vungle.onAdFinishedEvent -= onAdFinished;
	}
	
	public void InitMgr()
	{
		Vungle.init(OGameConfig.VUNGLE_ANDROID);
	}
	
	public bool isAdAvailable()
	{
		return Vungle.isAdvertAvailable();
	}
	
	public void createAd()
	{
		Vungle.playAd(false);
	}
	
	public void createIncentivizedAd()
	{
		Vungle.playAd(true);
	}
	
	private void onAdFinished(bool isRewarded)
	{
		if(DidFinishAd != null)
		{
			DidFinishAd();
		}
		if(isRewarded && DidGetIncentive != null)
		{
			DidGetIncentive();
		}
	}
}
