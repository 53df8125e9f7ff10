/*
 * Pause popup. Enabling it hides the HUD and syncs the audio toggles with stored settings. Closing
 * it by Escape or Btn_OK hides the popup, sets the time scale back to 1 and shows the HUD again.
 */
using UnityEngine;

public class SPausePopup : OPopupScene 
{
	public OButtonToggle m_SFX;
	public OButtonToggle m_Music;
	public GameObject m_HUDRoot;



	void OnEnable()
	{
		m_HUDRoot.SetActive(false);

		m_SFX.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.SFX_ON));
		m_Music.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.MUSIC_ON));
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Singleton<OGameMgr>.Instance.HidePopup();
			// Resuming sets the time scale directly instead of going through the GameManager pause
			// toggle that opened this popup.
			Time.timeScale = 1;
			m_HUDRoot.SetActive(true);
		}
	}

	override public void OnButtonUp(string buttonName)
	{
		
		if( buttonName == "Btn_Home" )
		{
			// Btn_Home only plays the sound here; no scene change follows in this method.
			AudioManager.instance.PlayBackHomeQuitPause();
		}
		else if( buttonName == "Btn_About" )
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SAboutPopup",true);
		}
		else if( buttonName == "Btn_OK" )
		{
			Singleton<OGameMgr>.Instance.HidePopup();
			Time.timeScale = 1;
			m_HUDRoot.SetActive(true);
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
		else if( buttonName == "Btn_Rewards" )
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SRewardsPopup", true);
		}
	}
}
