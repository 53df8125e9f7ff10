/*
 * Drives Chartboost interstitials through CBBinding, tied to the component lifecycle. OnEnable
 * initialises with the Android id and signature, OnDisable destroys the binding, and pause state
 * is passed on. cacheAd asks for an interstitial, the didCacheInterstitial callback sets
 * m_isCached, and createAd shows an ad only while that flag is set, then clears it, so each
 * successful cache allows at most one show. The other did* callbacks only log, except
 * didShowInterstitial, which also sends an analytics event.
 */
using UnityEngine;
using Chartboost;

public class OChartboostHandler : Singleton<OChartboostHandler>
{
	public AdNetwork m_adNetwork;

	private bool m_isCached;

	public string 	m_idIOS 	= "YOUR_CHARTBOOST_IOS_APP_ID";
	public string 	m_sigIOS 	= "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";

	public string 	m_idAndroid 	= "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public string 	m_sigAndroid 	= "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";

	private void Awake()
	{
		initMgr();
	}
	
	private void initMgr ()
	{
		m_adNetwork = AdNetwork.CHARTBOOST;

		// Runs in Awake, so any ids or signatures set in the inspector are overwritten here.
		m_idIOS 	= "YOUR_CHARTBOOST_IOS_APP_ID";
		m_sigIOS 	= "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";

		m_idAndroid 	= "YOUR_CHARTBOOST_ANDROID_APP_ID";
		m_sigAndroid 	= "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";		
	}

	void Start()
	{
		// Start runs after Awake and OnEnable, so CBBinding.init has already been called before
		// the object is renamed.
		this.gameObject.name = "ChartBoostManager";				
	}

	void OnEnable ()
	{
		Debug.Log ("ChartboostMgr initChartboost");

		CBBinding.init (m_idAndroid, m_sigAndroid);
	}

	void OnDisable()
	{
		CBBinding.destroy ();
	}

	void OnApplicationPause (bool paused)
	{
		CBBinding.pause (paused);
	}
	
	void Update ()
	{
		// Handle "back" on Android
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (CBBinding.onBackPressed ()) {
				// Don't exit the app because Chartboost has taken care of it
				return;
			}
		}
	}

	public void cacheAd ()
	{
		CBBinding.cacheInterstitial (null);
	}

	public void createAd ()
	{
		// Calling this before a cache has completed does nothing, and the show is not queued for
		// later.
		if (m_isCached) {
			CBBinding.showInterstitial (null);
			m_isCached = false;
		}
	}

	public bool isAdAvailable ()
	{
		// Returns true whatever the cache state; whether an ad actually appears depends on
		// m_isCached in createAd.
		return true;
	}

	public bool isAdVisible()
	{
		return  CBBinding.isImpressionVisible ();
	}

	void didShowInterstitial (string location)
	{
		Debug.Log ("ChartboostMgr didShowInterstitial");
		// Each interstitial shown sends category "Features", action "Interstitial Show", an empty
		// label and value 0.
		Singleton<OGAHandler>.Instance.SendEvent ("Features", "Interstitial Show", string.Empty, 0);
	}
	
	void didFailToLoadInterstitial (string location)
	{
		Debug.Log ("ChartboostMgr didFailToLoadInterstitial");
	}
	
	void didCacheInterstitial (string location)
	{
		m_isCached = true;
		Debug.Log ("ChartboostMgr didCacheInterstitial");
	}
	
	void didDismissInterstitial (string location)
	{
		Debug.Log ("ChartboostMgr didDismissInterstitial");
	}
	
	void didCloseInterstitial (string location)
	{
		Debug.Log ("ChartboostMgr didCloseInterstitial");
	}
	
	void didClickInterstitial (string location)
	{
		Debug.Log ("ChartboostMgr didClickInterstitial");
	}
	
	void didFailToLoadMoreApps (string location)
	{
		Debug.Log ("ChartboostMgr didFailToLoadMoreApps");
	}
	
	void didCacheMoreApps (string location)
	{
		Debug.Log ("ChartboostMgr didCacheMoreApps");
	}
	
	void didShowMoreApps (string location)
	{
		Debug.Log ("ChartboostMgr didShowMoreApps");
	}
	
	void didDismissMoreApps (string location)
	{
		Debug.Log ("ChartboostMgr didDismissMoreApps");
	}
	
	void didCloseMoreApps (string location)
	{
		Debug.Log ("ChartboostMgr didCloseMoreApps");
	}
	
	void didClickMoreApps (string location)
	{
		Debug.Log ("ChartboostMgr didClickMoreApps");
	}
}
