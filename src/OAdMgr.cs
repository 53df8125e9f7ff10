/*
 * Routes ad requests to the AdMob, Vungle or Chartboost handler chosen by an AdNetwork value,
 * checking availability before showing. m_adNetworks records which networks have an ad to take
 * down, and removeAllAds walks that list. Only the GOOGLE case ever adds to or removes from it.
 * Values a method has no case for are ignored.
 */
using System.Collections;

public class OAdMgr : Singleton<OAdMgr>
{
	private ArrayList m_adNetworks;
	

	
	//Functions ---------------------------------------
	// Unity Instance Functions
    private void Awake()
    {
		initMgr();
	}
	
	
	// Normal Class Functions
	private void initMgr() {
		m_adNetworks = new ArrayList();
	}
	
		
	public void createAd(AdNetwork adNetwork){
		
		switch(adNetwork) {
			
			case AdNetwork.GOOGLE:
				if(OAdMobHandler.Instance.isAdAvailable()) {
					OAdMobHandler.Instance.createAd();
				}
				
				//Register this Ad, so when you remove, all registed ads are removed
				if(!m_adNetworks.Contains(adNetwork)) {
					m_adNetworks.Add(adNetwork);
				}
				
			break;			
			case AdNetwork.VUNGLE:
				if(OVungleHandler.Instance.isAdAvailable()) {
					OVungleHandler.Instance.createAd();		
				}
				else {
					UnityEngine.Debug.Log("VungleMgr Ad not Available");
				}
			break;	
			case AdNetwork.CHARTBOOST:
				if(OChartboostHandler.Instance.isAdAvailable()) {
					OChartboostHandler.Instance.createAd();		
				}
				else {
					UnityEngine.Debug.Log("ChartboostMgr Ad not Available");
				}
			break;
			
		}
				
	}
	
	/// <summary>
	/// Only CHARTBOOST can be cached; any other network does nothing.
	/// </summary>
	public void cacheAd(AdNetwork adNetwork) {
		
		switch(adNetwork) {
			case AdNetwork.CHARTBOOST:
				if(OChartboostHandler.Instance.isAdAvailable()) {
					OChartboostHandler.Instance.cacheAd();		
				}
				else {
					UnityEngine.Debug.Log("ChartboostMgr Ad not Available");
				}
			break;
		}
		
	}
		
	public void createIncentivizedAd(AdNetwork adNetwork){
	
		switch(adNetwork) {

			case AdNetwork.VUNGLE:
				if(OVungleHandler.Instance.isAdAvailable()) {
					OVungleHandler.Instance.createIncentivizedAd();
				}
				else {
					UnityEngine.Debug.Log("VungleMgr Ad not Available");
				}
			break;
		}
				
	}
	
	/// <summary>
	/// Only GOOGLE has a removal path. It also drops GOOGLE from the list so removeAllAds skips it.
	/// </summary>
	public void removeAd(AdNetwork adNetwork){
		
		switch(adNetwork) {
			
			case AdNetwork.GOOGLE:
				OAdMobHandler.Instance.removeAd();
				
				//Deregister this Ad, so when you remove, all registed ads are removed
				if(m_adNetworks.Contains(adNetwork)) {
					m_adNetworks.Remove(adNetwork);
				}
			break;		
			
		}
		
	}
		
	public void removeAllAds() {	
		
		// The list is cleared after the loop, since removing entries while enumerating would
		// throw.
		foreach (AdNetwork adNetwork in m_adNetworks) {
			switch(adNetwork) {
				
				case AdNetwork.GOOGLE:
					OAdMobHandler.Instance.removeAd();
				break;				
			}
			
		}
		
		m_adNetworks.Clear();
		
	}
	
	
	public bool isAdAvailable(AdNetwork adNetwork){
		
		switch(adNetwork) {
			
			case AdNetwork.GOOGLE:
				return OAdMobHandler.Instance.isAdAvailable();
			case AdNetwork.VUNGLE:
				return OVungleHandler.Instance.isAdAvailable();
			case AdNetwork.CHARTBOOST:
				return OChartboostHandler.Instance.isAdAvailable();
		}
		
		// Networks without a case report no ad.
		return false;
		
	}

}
