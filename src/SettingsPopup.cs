using UnityEngine;

public class SettingsPopup : OPopupScene
{
    public OButtonToggle m_SFX;
    public OButtonToggle m_Music;

    public SettingsPopup()
    {
    }
    
	// Use this for initialization
	void Start () 
    {
        // The toggles are read from storage once, at Start, and not again when the popup reopens.
        m_SFX.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.SFX_ON));
        m_Music.SetToggle(Singleton<ODBMgr>.Instance.getBool(ODBKeys.MUSIC_ON));

        Debug.Log("SFX ON : " + Singleton<ODBMgr>.Instance.getBool(ODBKeys.SFX_ON) + " MUSIC ON " + Singleton<ODBMgr>.Instance.getBool(ODBKeys.MUSIC_ON));
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public override void OnButtonUp(string buttonName)
    {
        if(buttonName.Equals("ButtonBack"))
        {
            Singleton<OGameMgr>.Instance.HidePopup();
            // Clears the pause flag and time scale directly rather than through TogglePause. Outside
            // a game there is no GameManager, so only the time scale is reset.
            if (GameManager.instance != null)
                GameManager.instance.bGamePaused = false;
            Time.timeScale = 1;
        }
        else if(buttonName.Equals("ButtonAbout"))
        {
            Singleton<OGameMgr>.Instance.PushScene("AboutScene");
        }
        else if(buttonName.Equals("ButtonHome"))
        {
            // The Home button goes to stage select, not HomeScene.
            Singleton<OGameMgr>.Instance.PushScene("StageSelectScene");
        }
        else if(buttonName.Equals("ToggleButtonMusic"))
        {
            // The choice is stored first, so it persists, and then applied to AudioManager for the
            // current session.
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.MUSIC_ON, m_Music.GetToggle());
            AudioManager.instance.m_MusicOn = m_Music.GetToggle();
        }
        else if(buttonName.Equals("ToggleButtonSFX"))
        {
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.SFX_ON, m_SFX.GetToggle());
            AudioManager.instance.m_SFXOn = m_SFX.GetToggle();
        }
    }
}
