/*
 * Pause popup. Its buttons push the home or about scene, or hide the popup and set the time scale
 * back to 1 to resume.
 */
using UnityEngine;

public class PausePopup : OPopupScene
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public override void OnButtonUp(string buttonName)
    {
        // Separate ifs rather than else-if; a given name matches at most one of them.
        if(buttonName.Equals("Btn_Home"))
        {
            AudioManager.instance.PlayBackHomeQuitPause();
            Singleton<OGameMgr>.Instance.PushScene("HomeScene");
        }

        if (buttonName.Equals("Btn_About"))
        {
            Singleton<OGameMgr>.Instance.PushScene("AboutScene");
        }

        if(buttonName.Equals("Btn_Back"))
        {
            Singleton<OGameMgr>.Instance.HidePopup();
            Time.timeScale = 1;
        }
    }
}
