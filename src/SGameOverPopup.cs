/*
 * Runs the end-of-run results screen and the star rating inside it. OnEnable does its main work
 * once per game over: it records a new best score, sends score analytics, starts the score
 * count-up, advances the interstitial ad cycle and rebuilds the level behind the popup so the next
 * run is ready. Update reads touch input so the player can drag across the stars, and releasing
 * the touch decides whether to record a rating, show a thank-you message or just hide the rating
 * panel. Button releases either return to the home popup or change the stored audio settings.
 */
using System;
using UnityEngine;

public class SGameOverPopup : OPopupScene 
{
	public GameObject m_gameRoot;
	public OLabelCountUp m_scoreLabel;
	public OLabel 		m_bestLabel;
	public OButtonToggle m_SFX;
	public OButtonToggle m_Music;
	bool bCountdown = false;
	float countdownDuration = 3.0f;
	float countdownStartTime= 0.0f;

	public GameObject m_rateUsRoot;
	public SpriteRenderer[] m_stars;
	public Sprite m_starSprite;
	public Sprite m_emptySprite;
	public GameObject m_tutorialIOS;
	public GameObject m_tutorialAndroid;
	public GameObject m_hand;
	public GameObject m_thankYouObject;

	private bool m_isHandAnimating;
	private int m_rating;
	private int m_lastStar;
	private bool m_isTouchDown;
	private bool m_isRated;
	/// <summary>
	/// Index of the star last touched during the current drag. A value of -1 means no star, and it
	/// is set back to -1 on every release.
	/// </summary>
	private int m_prevStar = -1;

	/// <summary>
	/// Position in a three-step ad cycle that ShowInterstitial reads and advances. Starting at 1
	/// makes the first call cache an ad and the second call show one.
	/// </summary>
	private float m_interstitialShow = 1.0f;

	// Use this for initialization
	void Start () {
	
			m_tutorialIOS.SetActive(false);
			m_tutorialAndroid.SetActive(false);
			m_isHandAnimating = true;
			m_thankYouObject.SetActive(false);
	}

	void OnEnable()
	{
		// The rating panel is hidden when the player has already rated or the remote flag turns it
		// off. This runs before the once-only guard, so it applies on every enable.
		if(Singleton<ODBMgr>.Instance.getBool(ODBKeys.DID_RATE_US) || !Singleton<ORemoteConfigMgr>.Instance.getBool("RATE_US_ENABLED"))
			m_rateUsRoot.SetActive(false);

		//allow score only to be triggered once
		if(GameManager.instance.m_hasResultsShowed)
		{
			// Later enables skip everything below until the shared flag is cleared. That way the
			// best score, the analytics and the level rebuild happen once per game over.
			return;
		}
		else
		{
			GameManager.instance.m_hasResultsShowed = true;
		}
		
		// The game view is hidden under the popup and is turned back on only by Btn_OK.
		m_gameRoot.SetActive(false);
		// The old best is read before it may be raised below, so the count-up can compare the
		// run's score against the previous record.
		int prevHighScore = GameManager.instance.m_bestScore;

		m_SFX.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.SFX_ON));
		m_Music.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.MUSIC_ON));
		
		// The test is strictly greater, so tying the best does not rewrite it or send the Beat
		// Score event.
		if(GameManager.instance.m_turnsScore > GameManager.instance.m_bestScore)
		{
			Singleton<ODBMgr>.Instance.setInt(ODBKeys.BEST_SCORE, GameManager.instance.m_turnsScore);
			GameManager.instance.m_bestScore = GameManager.instance.m_turnsScore;

			Singleton<OGAHandler>.Instance.SendEvent("Progress","Beat Score", "" + GameManager.instance.m_bestScore ,GameManager.instance.m_bestScore);
		}
		
		Singleton<OGAHandler>.Instance.SendEvent("Progress","Score", "" + GameManager.instance.m_turnsScore, GameManager.instance.m_turnsScore);
		
		GameManager.instance.AdjustSpeedDifficulty();

		m_bestLabel.UpdateLabel("BEST : " + GameManager.instance.m_bestScore);

		m_scoreLabel.UpdateLabel("" + 0);
		// Counts from 0 up to the run's score. The colour is RGB 232, 69, 52 scaled into Unity's 0
		// to 1 range.
		m_scoreLabel.AnimateCount(GameManager.instance.m_turnsScore,prevHighScore, new Color(232 / 255f,69 / 255f,52 / 255f));

		ShowInterstitial();

		// With the results on screen, the character, pooled objects and game state are reset, and
		// a fresh level root plus the next five pieces are spawned for the next run.
		GameManager.instance.character.Reset();
		AudioManager.instance.PlayButtonPress();
		Singleton<OObjectMgr>.Instance.ResetAll();
		GameManager.instance.eCurState = GAMESTATE.INTRO;
		Singleton<DynamicLevelManager>.Instance.RandomizeLevel(0, 100, 5, true);
		Singleton<DynamicLevelManager>.Instance.SpawnRoot();
		Singleton<DynamicLevelManager>.Instance.SpawnNext(5);


		// Every star is set back to the empty sprite, so each game over starts with a blank
		// rating.
		for(int i = 0; i < m_stars.Length; i++)
		{
			m_stars[i].sprite = m_emptySprite;
			
			for(int j = m_stars.Length - 1; j > i; j--)
			{
				m_stars[j].sprite = m_emptySprite;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		// A press while unrated starts a drag and stops the hand hint animation if it is running.
		if(Util.isTouchDown() && !m_isRated)
		{
			m_isTouchDown = true;
			
			if(m_isHandAnimating)
			{
				iTween.StopByName("handAnim");
			}
		}
		
		if(Util.isTouchUp() && !m_isRated)
		{
			m_isTouchDown = false;
			
			// On release, the last star touched decides the outcome. The final star records a top
			// rating and stores DID_RATE_US, so OnEnable hides the panel on later game overs. Any
			// other star from the second one on shows a shorter thank-you. The first star, or no
			// star, just hides the panel.
			if(m_prevStar == m_stars.Length - 1)
			{
				m_isRated = true;
				Singleton<ORateUsHandler>.Instance.rate(5);
				Singleton<ODBMgr>.Instance.setBool(ODBKeys.DID_RATE_US, true);
				
				m_rateUsRoot.SetActive(false);
				m_thankYouObject.SetActive(true);
				m_thankYouObject.GetComponent<OLabel>().AnimateFade(5,0.05f);
			}
			else if(m_prevStar >= 1)
			{
				m_rateUsRoot.SetActive(false);
				
				m_thankYouObject.SetActive(true);
				m_thankYouObject.GetComponent<OLabel>().AnimateFade(2, 0.05f);
			}
			else
			{
				m_rateUsRoot.SetActive(false);
			}
			
			m_prevStar = -1;
		}
		
		// While the touch is held, each frame checks every star under it. Skipping the index equal
		// to m_prevStar stops a held finger from toggling the same star every frame.
		if(m_isTouchDown)
		{
			for(int i = 0; i < m_stars.Length; i++)
			{
				SpriteRenderer star = m_stars[i];
				
				if(Util.isSpriteTouch(star.gameObject) && i != m_prevStar)
				{
					m_prevStar = i;
					
					// An empty star fills itself and all stars before it, and a filled star
					// empties itself and all stars after it. With five stars, dragging onto index
					// 2 fills 0 to 2; touching the filled index 1 after that empties 1 to 4.
					if(star.sprite != m_starSprite)
					{
						star.sprite = m_starSprite;
						
						for(int j = 0; j < i; j++)
						{
							m_stars[j].sprite = m_starSprite;
						}
						
						if(i == m_stars.Length - 1)
							AudioManager.instance.PlayStep();
						else
							AudioManager.instance.PlayStep();
					}
					else
					{
						star.sprite = m_emptySprite;
						
						for(int j = m_stars.Length - 1; j > i; j--)
						{
							m_stars[j].sprite = m_emptySprite;
						}
					}
				}
			}
		}
	
	}

	public void ShowInterstitial()
	{
		// When the remote flag is off nothing happens, and the counter does not advance either.
		if(!Singleton<ORemoteConfigMgr>.Instance.getBool("AD_FULLSCREEN_CHARTBOOST_ENABLED"))
			return;

		// Trace from the start value 1: the first call caches through the ad manager and moves to
		// 2, the second creates the ad and resets to 0, and the third caches through the network
		// handler and moves to 1. So an ad is created on calls 2, 5, 8 and so on. The counter is
		// an instance field, so it restarts if the popup object is recreated.
		if( m_interstitialShow >= 2 )
		{
			Singleton<OAdMgr>.Instance.createAd(AdNetwork.CHARTBOOST);
			m_interstitialShow = 0;
		}
		else if( m_interstitialShow == 0 )
		{
			Singleton<OChartboostHandler>.Instance.cacheAd();
			m_interstitialShow++;
		}
		else
		{
			Singleton<OAdMgr>.Instance.cacheAd(AdNetwork.CHARTBOOST);
			m_interstitialShow++;
		}
	}

	override public void OnButtonUp(string buttonName)
	{
		// This is a plain if, not part of the chain below, so it rates and hides the popup without
		// stopping the other checks.
		if(buttonName == "TutorialDone")
		{
			Singleton<ORateUsHandler>.Instance.rate(5);
			Singleton<OGameMgr>.Instance.HidePopup();
		}
		
		if( buttonName == "Btn_OK" )
		{
			// Returns to the last waypoint, opens the home popup and shows again the game view
			// that OnEnable hid.
			Singleton<OGameMgr>.Instance.HidePopup();
			GameManager.instance.ResetToWaypoint();

			Singleton<OGameMgr>.Instance.ShowPopup("SHomePopup",true);
			m_gameRoot.SetActive(true);
		}
		else if( buttonName == "Btn_Debug" )
		{
			Application.LoadLevel("SGameScene");
		}
		else if(buttonName == "Btn_Rewards")
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SRewardsPopup", false);
		}
		else if(buttonName == "Btn_Music")
		{
			// The toggle's current state is both stored and applied, so the popups' OnEnable
			// methods read the same setting back.
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.MUSIC_ON, m_Music.GetToggle());
			AudioManager.instance.ToggleMusic(m_Music.GetToggle());
		}
		else if(buttonName == "Btn_Sfx")
		{
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.SFX_ON, m_SFX.GetToggle());
			AudioManager.instance.ToggleSFX(m_SFX.GetToggle());
		}
	}

	/// <summary>
	/// Only the Android tutorial object is activated.
	/// </summary>
	void showTutorial()
	{
		m_tutorialAndroid.SetActive(true);
	}
}
