/*
 * Home scene. On start it fixes the frame rate at 60, restores normal time and sets up the camera.
 * Its buttons open settings, show the loading popup and push the game scene, or open a debug
 * popup.
 */
using UnityEngine;

public class SHome : OGameScene
{
	// Use this for initialization
	
	

	void Start () 
	{
		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		OCameraMgr.SetupCamera();

		StopActivityIndicator();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	override public void OnButtonUp(string buttonName)
	{
		if( buttonName == "Btn_Setting" ) 
		{ 
			Singleton<OGameMgr>.Instance.ShowPopup("SettingsPopup",true);
		}
		else if( buttonName == "Btn_HomePlay" )
		{ 
			Singleton<OGameMgr>.Instance.ShowPopup("SLoading",true);
			Singleton<OGameMgr>.Instance.PushScene("SGameScene");
		}
		else if( buttonName == "Btn_Shop" ) { 
			Singleton<OGameMgr>.Instance.ShowPopup("DebugPopup",true);
		}
		else if( buttonName == "Btn_MenuBack" ) { 
			
		}
	}
}
