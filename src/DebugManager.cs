/*
 * Switches between four panels by button name: only one panel is active at a time. Every change
 * first hides all four panels and then shows the target. The shop buttons only write a log line.
 * The static Instance is set in Start, so it is null until Start has run.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
	/// <summary>
	/// Last DebugManager to start; other code can reach it through this field.
	/// </summary>
	public static DebugManager Instance;
	
	public GameObject mainScene;
	public GameObject shopScene;
	public GameObject leaderboardScene;
	public GameObject rateUsScene;
	
	//-----------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		Instance = this;
		// All four panel references must be assigned in the inspector, or this call throws.
		DisableAllScenes();
		mainScene.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//-----------------------------------------------------------------
	public void OnButtonUp(GameObject btn)
	{
		string btnName = btn.name;
		// Matching uses exact GameObject names; a button with any other name does nothing.
		if(btnName == "Btn_MainShop")
		{
			DisableAllScenes();
			shopScene.SetActive(true);
		}
		else if(btnName == "Btn_MainLeaderboard")
		{
			DisableAllScenes();
			leaderboardScene.SetActive(true);
		}
		else if(btnName == "Btn_MainRateUs")
		{
			DisableAllScenes();
			rateUsScene.SetActive(true);
		}
		else if(btnName == "Btn_Back")
		{
			DisableAllScenes();
			mainScene.SetActive(true);
		}
		else if(btnName == "Btn_ShopRevives")
		{
			// Shop, social and like buttons only log a message and leave the active panel
			// unchanged.
			Debug.Log("Buy unlimited revives");
		}
		else if(btnName == "Btn_ShopLevels")
		{
			Debug.Log("Buy unlock all levels");
		}
		else if(btnName == "Btn_ShopAds")
		{
			Debug.Log("Buy remove ads");
		}
		else if(btnName == "Btn_ShopFB")
		{
			Debug.Log("FB Like");
		}
		else if(btnName == "Btn_ShopTwitter")
		{
			Debug.Log("Twitter Follow");
		}
		else if(btnName == "Btn_ShopGPlus")
		{
			Debug.Log("G+ Like");
		}
	}
	
	/// <summary>
	/// Each panel switch calls this first to keep exactly one panel visible.
	/// </summary>
	private void DisableAllScenes()
	{
		mainScene.SetActive(false);
		shopScene.SetActive(false);
		leaderboardScene.SetActive(false);
		rateUsScene.SetActive(false);
	}
}
