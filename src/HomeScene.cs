/*
 * Home screen. Start sets a 60 fps target, restores the normal time scale and sets up the camera.
 * Buttons open the settings or debug popup, or push stage select.
 */
using UnityEngine;

public class HomeScene : OGameScene
{
    public HomeScene()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Set fps to 60.
        Application.targetFrameRate = 60;
        // Other screens change the time scale, for example PausePopup resets it on resume, so it
        // is forced back to 1 here to keep the menu running at normal speed.
        Time.timeScale = 1.0f;
        OCameraMgr.SetupCamera();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void OnButtonUp(string buttonName)
    {
        if(buttonName.Equals("Btn_Setting"))
        {
            Singleton<OGameMgr>.Instance.ShowPopup("SettingsPopup", true);
        }
        else if (buttonName.Equals("Btn_HomePlay"))
        {
            Singleton<OGameMgr>.Instance.PushScene("StageSelectScene");
        }
        else if (buttonName.Equals("Btn_Shop"))
        {
            Singleton<OGameMgr>.Instance.ShowPopup("DebugPopup", true);
        }
        else if(buttonName.Equals("Btn_MenuBack"))
        {
        }
    }
}
