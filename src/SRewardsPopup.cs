/*
 * Rewards screen that grants revives for following social pages or watching a video ad. The social
 * buttons set the shared static pending reward and a return timer. Then either ShowClaimPopup or
 * Update opens the claim popup, which adds the pending amount to the stored count. On the video
 * path, the reward is set by the ad's incentive callback instead.
 */
using UnityEngine;

public class SRewardsPopup : OPopupScene {

	public OButton m_fbButton;
	public OButton m_twitterButton;
	public OButton m_gplusButton;

	public OLabel m_fbLabel;
	public OLabel m_twitterLabel;
	public OLabel m_googleLabel;
	public OLabel m_watchLabel;

	/// <summary>
	/// It is static so the static ad callbacks and SRewardsClaimPopup can read and write it. The
	/// claim popup resets it to 0 after crediting.
	/// </summary>
	public static int m_reviveToReward;
	
	/// <summary>
	/// Time.time of the last social press, or 0 when no claim is waiting.
	/// </summary>
	private float m_returnTimer;

	private new void Awake()
	{	
		base.Awake();
		m_reviveToReward = 0;
		m_returnTimer = 0;
		// The static handlers are taken off first, so however many instances wake there is one subscription.
		OVungleHandler.DidFinishAd -= DidFinishAd;
		OVungleHandler.DidGetIncentive -= DidGetIncentive;
		OVungleHandler.DidFinishAd += DidFinishAd;
		OVungleHandler.DidGetIncentive += DidGetIncentive;
	}

	public static void DidFinishAd() { 
	}

	/// <summary>
	/// Runs from the ad handler's incentive event, which Awake subscribes to, and opens the claim
	/// popup with the video reward.
	/// </summary>
	public static void DidGetIncentive() { 
		m_reviveToReward = Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO");
		Singleton<OGameMgr>.Instance.ShowPopup("SRewardsClaimPopup",false);
	}
	
	void Start () {
	
		// Buttons for pages already marked liked are disabled.
		if(Singleton<OFanHandler>.Instance.isFanPageLiked(OFanNetwork.FACEBOOK))
			m_fbButton.DisableButton();

		if(Singleton<OFanHandler>.Instance.isFanPageLiked(OFanNetwork.TWITTER))
			m_twitterButton.DisableButton();

		if(Singleton<OFanHandler>.Instance.isFanPageLiked(OFanNetwork.GOOGLEPLUS))
			m_gplusButton.DisableButton();

		// The labels show the remotely configured reward amounts.
		m_fbLabel.UpdateLabel("" + Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_SOCIAL"));
		m_twitterLabel.UpdateLabel("" + Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_SOCIAL"));
		m_googleLabel.UpdateLabel("" + Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_SOCIAL"));
		m_watchLabel.UpdateLabel("" + Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO"));
	}

	private void ShowClaimPopup()
	{
		// Time.time does not advance at time scale 0, so the delayed path in Update could never
		// fire while paused. This opens the claim popup at once in that case.
		if(m_returnTimer > 0 && Time.timeScale == 0)
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SRewardsClaimPopup",false);
			m_returnTimer = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// At normal speed the claim popup appears 1.5 seconds after the social press. For example,
		// a press at 10 s opens it on the first frame after 11.5 s.
		if(m_returnTimer > 0 && Time.time > m_returnTimer + 1.5f)
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SRewardsClaimPopup",false);
			m_returnTimer = 0;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Singleton<OGameMgr>.Instance.HidePopup();
		}
	}
	
	override public void OnButtonUp(string buttonName)
	{
		// The social buttons do nothing without internet, because their checks fall through to the
		// Btn_Watch test, which does not match.
		if( buttonName == "Btn_Back" ) { 
			Singleton<OGameMgr>.Instance.HidePopup();
			
		}
		else if( Singleton<OGameMgr>.Instance.IsInternetAvailable() && buttonName == "Btn_Google" ) {
			Singleton<OFanHandler>.Instance.likeFanPage(OFanNetwork.GOOGLEPLUS);
			Application.OpenURL("https://plus.google.com/app/basic/000000000000000000000/posts");
			m_gplusButton.DisableButton();
			m_reviveToReward = Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_SOCIAL");
			m_returnTimer = Time.time;
			ShowClaimPopup();
		}
		else if( Singleton<OGameMgr>.Instance.IsInternetAvailable() && buttonName == "Btn_Like" ) {
			Singleton<OFanHandler>.Instance.likeFanPage(OFanNetwork.FACEBOOK);
			Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
			m_fbButton.DisableButton();
			m_reviveToReward = Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_SOCIAL");
			m_returnTimer = Time.time;
			ShowClaimPopup();
		}
		else if( Singleton<OGameMgr>.Instance.IsInternetAvailable() && buttonName == "Btn_Twitter" ) {
			Application.OpenURL("https://twitter.com/ExampleGameStudio");
			Singleton<OFanHandler>.Instance.likeFanPage(OFanNetwork.TWITTER);
			m_twitterButton.DisableButton();
			m_reviveToReward = Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_SOCIAL");
			m_returnTimer = Time.time;
			ShowClaimPopup();
		}
		else if( buttonName == "Btn_Watch" ) { 
			if(Singleton<ORemoteConfigMgr>.Instance.getBool("AD_VIDEO_VUNGLE_ENABLED"))
				Singleton<OAdMgr>.Instance.createIncentivizedAd(AdNetwork.VUNGLE);
		}

	}

	private void goToFanPage(OFanNetwork fanNetwork)
	{
		// Opens the network's Android page taken from the handler and marks that page liked.
		Application.OpenURL(Singleton<OFanHandler>.Instance.getFanURLAndroid(fanNetwork));
		Singleton<OFanHandler>.Instance.likeFanPage(fanNetwork);
	}
}
