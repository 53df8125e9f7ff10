/*
 * Loading popup. It starts the activity indicator on start and handles the same buttons as the
 * home scene, except that Btn_HomePlay pushes the game scene directly without opening another
 * popup.
 */
using UnityEngine;

public class SLoading : OPopupScene 
{


	void Start () 
	{
		StartActivityIndicator();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	override public void OnButtonUp(string buttonName)
	{
		if( buttonName == "Btn_Setting" ) 
		{ 
			Singleton<OGameMgr>.Instance.ShowPopup("SettingsPopup",true);
		}
		else if( buttonName == "Btn_HomePlay" )
		{ 
			Debug.Log("SDF");
			Singleton<OGameMgr>.Instance.PushScene("SGameScene");
		}
		else if( buttonName == "Btn_Shop" ) { 
			Singleton<OGameMgr>.Instance.ShowPopup("DebugPopup",true);
		}
		else if( buttonName == "Btn_MenuBack" ) { 
			
		}
	}
}
