/*
 * Home popup shown over the game scene. Start seeds or restores the audio settings, OnEnable puts
 * the game in the intro state with the HUD hidden, and Btn_OK starts play and shows the HUD again.
 */
using UnityEngine;

public class SHomePopup : OPopupScene 
{

	public OButtonToggle m_SFX;
	public OButtonToggle m_Music;
	public GameObject m_hudObj;
	public GameObject m_splashObj;
	

	void Start () 
	{
		// This branch runs while the stored flag is false. It writes defaults for audio, rating,
		// revives and best score, then sets the flag to true so later starts take the else branch.
		if(!Singleton<ODBMgr>.Instance.getBool(ODBKeys.IS_APP_FIRST_OPEN))
		{
			m_SFX.SetToggle(true);
			m_Music.SetToggle(true);
			AudioManager.instance.ToggleSFX(true);
			AudioManager.instance.ToggleMusic(true);
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.IS_APP_FIRST_OPEN,true);
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.SFX_ON,true);
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.MUSIC_ON,true);
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.DID_RATE_US,false);
			Singleton<ODBMgr>.Instance.setInt(ODBKeys.REVIVE_COUNT,OGameConfig.START_REVIVES);
			Singleton<ODBMgr>.Instance.setInt(ODBKeys.BEST_SCORE,0);
		}
		else
		{
			// On later starts, the stored toggles are loaded into the buttons and applied to the
			// audio manager.
			m_SFX.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.SFX_ON));
			m_Music.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.MUSIC_ON));
			AudioManager.instance.ToggleSFX(m_SFX.GetToggle());
			AudioManager.instance.ToggleMusic(m_Music.GetToggle());
		}

		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		OCameraMgr.SetupCamera();
	}

	void OnEnable()
	{
		GameManager.instance.eCurState = GAMESTATE.INTRO;
		m_hudObj.SetActive(false);
		AudioManager.instance.PlayStep();
		AudioManager.instance.PlayBGM();

		// Toggles are read again on every enable because other popups can change the stored audio
		// settings.
		m_SFX.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.SFX_ON));
		m_Music.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.MUSIC_ON));
	}
	

	override public void OnButtonUp(string buttonName)
	{
		if( buttonName == "Btn_Debug" )
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SDebugPopup",true);
		}
		else if( buttonName == "Btn_OK" )
		{ 
			Singleton<OGameMgr>.Instance.HidePopup();
			// The character starts moving before the game start is signalled, and the HUD returns
			// once the popup is hidden.
			GameManager.instance.character.Play();
			GameManager.instance.OnStartGame();
			m_hudObj.SetActive(true);
		}
		else if( buttonName == "Btn_About" )
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SAboutPopup",true);
		}
		else if(buttonName == "Btn_Music")
		{
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.MUSIC_ON, m_Music.GetToggle());
			AudioManager.instance.ToggleMusic(m_Music.GetToggle());
		}
		else if(buttonName == "Btn_Sfx")
		{
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.SFX_ON, m_SFX.GetToggle());
			AudioManager.instance.ToggleSFX(m_SFX.GetToggle());
		}
	}
}
