/*
 * Home screen controller. Start enables the game and remote-config managers, fixes frame rate and
 * time scale, sets up the camera and shows only the home panel. OnButtonUp either switches panels
 * by button name or starts an async scene load for a stage. Every panel switch hides all four
 * panels first, so one panel stays visible.
 */
using UnityEngine;
using  Parse;

public class HomeManager: MonoBehaviour
{
	public GameObject HomeScene;
	public GameObject MenuScene;
	public GameObject ShopScene;
	public GameObject DebugScene;
	
	public static HomeManager Instance;
	
	//-----------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		// Enabling these singletons here makes them run once the home scene starts.
		Singleton<OGameMgr>.Instance.enabled = true;
		Singleton<ORemoteConfigMgr>.Instance.enabled = true;

		// Resets timeScale to 1 in case an earlier scene left the game paused.
		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		
		// Set in Start, so Instance is null until this object has started.
		Instance = this;
		OCameraMgr.SetupCamera();
		
		// All four panel fields must be assigned, or this throws.
		DisableAllScenes();
		this.HomeScene.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI()
	{
		
	}
	
	//-----------------------------------------------------------------
	public void OnButtonUp(GameObject btn)
	{
		string btnName = btn.name;
		
		// Matching uses exact button names; unknown names are ignored.
		if(btnName == "Btn_HomePlay")
		{
			DisableAllScenes();
			this.MenuScene.SetActive(true);
		}
		else if(btnName == "Btn_MenuBack")
		{
			DisableAllScenes();
			this.HomeScene.SetActive(true);
		}
		
		else if(btnName == "Btn_MenuMinefield")
		{
			// The menu panel stays visible while the scene loads.
			Application.LoadLevelAsync("IdentityScene9");
		}
		
		else if(btnName == "Btn_MenuSwamp")
		{
			Application.LoadLevelAsync("IdentityScene1");
		}
		
		else if(btnName == "Btn_Debug")
		{
			DisableAllScenes();
			this.DebugScene.SetActive(true);
		}
		
		else if(btnName == "Btn_Shop")
		{
			DisableAllScenes();
			this.ShopScene.SetActive(true);
		}
		
		else if(btnName == "Btn_DebugBack" || btnName == "Btn_ShopBack")
		{
			DisableAllScenes();
			this.HomeScene.SetActive(true);
		}
		
	}
	
	//-----------------------------------------------------------------
	private void DisableAllScenes()
	{
		this.HomeScene.SetActive(false);
		this.MenuScene.SetActive(false);
		this.ShopScene.SetActive(false);
		this.DebugScene.SetActive(false);
	}
	
	
}
