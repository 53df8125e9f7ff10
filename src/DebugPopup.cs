/*
 * Popup that maps four button names to pushes of the settings, leaderboard, store and about scenes
 * through OGameMgr; any other name does nothing.
 */
using UnityEngine;

public class DebugPopup : OPopupScene
{
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Names are matched exactly and case-sensitively, so a renamed button silently stops working.
    /// </summary>
    public override void OnButtonUp(string buttonName)
    {
        if(buttonName.Equals("Btn_Setting"))
        {
            Singleton<OGameMgr>.Instance.PushScene("SettingScene");
        }
        else if(buttonName.Equals("Btn_Leaderboard"))
        {
            Singleton<OGameMgr>.Instance.PushScene("LeaderboardScene");
        }
        else if(buttonName.Equals("Btn_Store"))
        {
            Singleton<OGameMgr>.Instance.PushScene("StoreScene");
        }
        else if(buttonName.Equals("Btn_Credits"))
        {
            Singleton<OGameMgr>.Instance.PushScene("AboutScene");
        }
    }
}
