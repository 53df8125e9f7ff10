/*
 * Runs a Unity reward screen that offers points for watching ads or following social pages. Start
 * enables the rewards handler, registers getReward as its callback, labels each offer button with
 * its point value, hides the three tutorial overlays and refreshes once. OnButtonUp routes buttons
 * by name: a fan button shows its tutorial overlay, and that overlay's own button hides it and
 * calls goToFanPage. getReward redraws the point total and disables offers that are unavailable or
 * already liked.
 */
using UnityEngine;

public class RewardScene : OGameScene
{
	public OBasicLabel m_pointsLabel;
	public OButtonPricedIcon m_tapJoyButton;
	public OButtonPricedIcon m_vungleButton;
	public OButtonPricedIcon m_facebookFanButton;
	public OButtonPricedIcon m_twitterFanButton;
	public OButtonPricedIcon m_googlePlusFanButton;
	public GameObject m_facebookTutorial;
	public GameObject m_twitterTutorial;
	public GameObject m_googlePlusTutorial;

	private void Start()
	{
		ORewardsHandler.Instance.enabled = true;
		// Registering getReward here lets the handler refresh this screen whenever a reward
		// arrives, not only at start.
		ORewardsHandler.Instance.setRewardsCallback(getReward);
		m_tapJoyButton.SetItem(ORewardsHandler.Instance.getPointForRewardNetwork(ORewardNetwork.TAPJOY).ToString());
		m_vungleButton.SetItem(ORewardsHandler.Instance.getPointForRewardNetwork(ORewardNetwork.VUNGLE).ToString());
		m_facebookFanButton.SetItem(ORewardsHandler.Instance.getPointForRewardNetwork(ORewardNetwork.FACEBOOK).ToString());
		m_twitterFanButton.SetItem(ORewardsHandler.Instance.getPointForRewardNetwork(ORewardNetwork.TWITTER).ToString());
		m_googlePlusFanButton.SetItem(ORewardsHandler.Instance.getPointForRewardNetwork(ORewardNetwork.GOOGLEPLUS).ToString());

		// A missing tutorial is logged rather than fatal; OnButtonUp checks each one for null
		// before showing or hiding it.
		if (m_facebookTutorial == null)
		{
			OLogMgr.Instance.logError("RewardScene please set Facebook Tutorial");
		}
		else
		{
			m_facebookTutorial.SetActive(false);
		}

		if (m_twitterTutorial == null)
		{
			OLogMgr.Instance.logError("RewardScene please set Twitter Tutorial");
		}
		else
		{
			m_twitterTutorial.SetActive(false);
		}

		if (m_googlePlusTutorial == null)
		{
			OLogMgr.Instance.logError("RewardScene please set GooglePlus Tutorial");
		}
		else
		{
			m_googlePlusTutorial.SetActive(false);
		}

		// Calling getReward directly sets the label and button states before any callback has
		// fired.
		getReward();
	}

	public override void OnButtonUp(string buttonName)
	{
		// Button names are matched as exact, case-sensitive strings, so they must equal the scene
		// objects' names.
		if (buttonName == "RewardsButtonBuy1")
		{
			OGameMgr.Instance.ShowPopup("PopupScene", true);
		}
		else if (buttonName == "ButtonBack")
		{
			OGameMgr.Instance.PopScene();
		}
		else if (buttonName == "ButtonNo")
		{
			OGameMgr.Instance.PopScene();
			OLogMgr.Instance.logInfo(" Button NO Pressed ");
		}
		else if (buttonName == "ButtonYes")
		{
			OLogMgr.Instance.logInfo(" Button YES Pressed ");
		}
		else if (buttonName == "TapJoyButton")
		{
		}
		else if (buttonName == "VungleButton")
		{
			OVungleHandler.Instance.createIncentivizedAd();
		}
		else if (buttonName == "FacebookFanButton")
		{
			if (m_facebookTutorial != null)
			{
				m_facebookTutorial.SetActive(true);
			}
		}
		else if (buttonName == "TwitterFanButton")
		{
			if (m_twitterTutorial != null)
			{
				m_twitterTutorial.SetActive(true);
			}
		}
		else if (buttonName == "GooglePlusFanButton")
		{
			if (m_googlePlusTutorial != null)
			{
				m_googlePlusTutorial.SetActive(true);
			}
		}
		else if (buttonName == "FacebookFanTutorialButton")
		{
			if (m_facebookTutorial != null)
			{
				m_facebookTutorial.SetActive(false);
			}

			goToFanPage(OFanNetwork.FACEBOOK);
		}
		else if (buttonName == "TwitterFanTutorialButton")
		{
			if (m_twitterTutorial != null)
			{
				m_twitterTutorial.SetActive(false);
			}

			goToFanPage(OFanNetwork.TWITTER);
		}
		else if (buttonName == "GooglePlusFanTutorialButton")
		{
			if (m_googlePlusTutorial != null)
			{
				m_googlePlusTutorial.SetActive(false);
			}

			goToFanPage(OFanNetwork.GOOGLEPLUS);
		}
	}

	/// <summary>
	/// Opens the page first, then calls likeFanPage, then requests the reward keyed by the enum
	/// member name, such as "FACEBOOK" for OFanNetwork.FACEBOOK.
	/// </summary>
	private void goToFanPage(OFanNetwork fanNetwork)
	{
		Application.OpenURL(OFanHandler.Instance.getFanURLAndroid(fanNetwork));
		OFanHandler.Instance.likeFanPage(fanNetwork);
		ORewardsHandler.Instance.getReward(fanNetwork.ToString());
	}

	/// <summary>
	/// Buttons are only ever disabled here and never re-enabled, so once an offer greys out it
	/// stays that way while this scene lives.
	/// </summary>
	private void getReward()
	{
		m_pointsLabel.updateLabel(ORewardsHandler.Instance.getTotalPoints().ToString());

		if (!OVungleHandler.Instance.isAdAvailable())
		{
			m_vungleButton.DisableButton();
		}

		if (OFanHandler.Instance.isFanPageLiked(OFanNetwork.FACEBOOK))
		{
			m_facebookFanButton.DisableButton();
		}

		if (OFanHandler.Instance.isFanPageLiked(OFanNetwork.TWITTER))
		{
			m_twitterFanButton.DisableButton();
		}

		if (OFanHandler.Instance.isFanPageLiked(OFanNetwork.GOOGLEPLUS))
		{
			m_googlePlusFanButton.DisableButton();
		}
	}
}
