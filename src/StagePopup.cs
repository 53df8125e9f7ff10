/*
 * Stage popup. Each time it is enabled, it shows the current level number and turns three star
 * toggles on or off for the finished, starbox and deaths goals. Its buttons start the stage or
 * close the popup.
 */
using UnityEngine;

public class StagePopup : OPopupScene
{
    public OLabel m_stageLevel;

    public ToggleSprite m_star1;
    public ToggleSprite m_star2;
    public ToggleSprite m_star3;

    void OnEnable()
    {
        m_stageLevel.UpdateLabel("STAGE " + Singleton<LevelManager>.Instance.m_currentLevel);

        m_star1.SetEnabled(Singleton<LevelManager>.Instance.GetCurrentLevel().m_levelFinished);
        m_star2.SetEnabled(Singleton<LevelManager>.Instance.GetCurrentLevel().m_starboxAchieved);
        m_star3.SetEnabled(Singleton<LevelManager>.Instance.GetCurrentLevel().m_deathsAchieved);
    }
    
    // Update is called once per frame
    void Update () 
    {
	}

    public override void OnButtonUp(string buttonName)
    {
        if(buttonName.Equals("Btn_Play"))
        {
            // The loading popup is shown first, then GameScene is pushed.
            Singleton<OGameMgr>.Instance.ShowPopup("LoadingPopup", true);
            Singleton<OGameMgr>.Instance.PushScene("GameScene");
        }

        if(buttonName.Equals("Btn_Back"))
        {
            Singleton<OGameMgr>.Instance.HidePopup();
        }
    }
}
