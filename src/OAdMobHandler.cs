/*
 * Wraps an Android-side banner ad object reached through Unity's Java bridge. Awake sets the
 * network tag and replaces each ad unit id with its remote config value when that value is
 * non-empty. It then builds the Java object, which createAd, removeAd and isAdAvailable all call
 * through, so Awake must run before any of them. getBannerHeight picks a banner height from screen
 * orientation and device class.
 */
using UnityEngine;

public class OAdMobHandler : Singleton<OAdMobHandler>
{
	public AdNetwork m_adNetwork;
	/// <summary>
	/// Static, so every instance shares it, and the last initMgr call replaces the object all of
	/// them use.
	/// </summary>
	private static AndroidJavaObject jo;

	public float 	m_adHeight;

	//ADMOB

	public string 	m_idIOS = "YOUR_ADMOB_IOS_AD_UNIT_ID";
	public string 	m_idAndroid = "YOUR_ADMOB_ANDROID_AD_UNIT_ID";

	private void Awake ()
	{
		initMgr ();
	}

	private void initMgr ()
	{
		m_adNetwork = AdNetwork.ADMOB;

		string remoteValueIOS = Singleton<ORemoteConfigMgr>.Instance.getString ("ADMOB_IOS");
		// An empty remote value leaves the id set in the inspector in place.
		if (remoteValueIOS != string.Empty) {
			m_idIOS = remoteValueIOS;
		}

		string remoteValueAndroid = Singleton<ORemoteConfigMgr>.Instance.getString ("ADMOB_ANDROID");
		if (remoteValueAndroid != string.Empty) {
			m_idAndroid = remoteValueAndroid;
		}
		
		jo = new AndroidJavaObject ("com.rentelor.googleplayservice.GoogleMobileAds");
	}

	public void createAd ()
	{
		jo.Call ("CreateAd", new object[]{ m_idAndroid });
	}

	public void removeAd ()
	{
		jo.Call ("RemoveAd", new object[]{ });
	}

	public bool isAdAvailable ()
	{
		return jo.Call<bool> ("IsGooglePlayServicesAvailable", new object[]{ });
	}

	/// <summary>
	/// A portrait phone gives 50 and a landscape phone 32, while a non-phone gives 90 in either
	/// orientation; the result is also kept in m_adHeight.
	/// </summary>
	public float getBannerHeight (bool isPhone)
	{
		// Portrait or Portrait UpsideDown mode
		if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
			if (isPhone) {
				m_adHeight = 50;
			} else {
				m_adHeight = 90;
			}
		} else {
			// Landscape Left or Landscape Right mode
			if (isPhone) {
				m_adHeight = 32;
			} else {
				m_adHeight = 90;
			}
		}
		return m_adHeight;
	}
}
