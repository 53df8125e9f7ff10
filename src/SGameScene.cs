/*
 * Drives the in-game HUD. On start it shows the splash popup with time frozen. Button events then
 * steer, change speed, pause, place or delete waypoints, and reset or advance levels through
 * GameManager and the popup manager.
 */
using System;
using UnityEngine;

public class SGameScene : OGameScene
{
	public OLabel m_label;
	public OLabel m_labelWaypoint;
	public OLabel m_labelDebug;


	// Use this for initialization
	void Start () 
	{
		Singleton<OGAHandler>.Instance.SendEvent("Progress","AppOpen","", 0f);
		
		Singleton<OGameMgr>.Instance.ShowPopup("SplashScene",true);
		// A time scale of 0 freezes time-scaled movement until a popup sets it back to 1.
		Time.timeScale = 0;
		GameManager.instance.character.Stop();

		m_label.UpdateLabel("" + GameManager.instance.m_turnsScore);
		
		StopActivityIndicator();

	}


	


	override public void OnButtonDown(string buttonName)
	{
		// Direction changes on press rather than release. The empty Btn_ChangeDir branch in
		// OnButtonUp keeps the release from doing anything more.
		if(buttonName == "Btn_ChangeDir")
		{
			GameManager.instance.character.ChangeDirection();
		}
	}

	override public void OnButtonUp(string buttonName)
	{

		// Once the game is over, every release below is ignored, including pause and retry.
		if(GameManager.instance.bGameOver)
			return;

		if(buttonName == "ButtonDecrease")
		{
			// Each release steps the speed by 0.1.
			GameManager.instance.character.speed -= 0.1f;
		}
		else if(buttonName == "ButtonIncrease")
		{
			GameManager.instance.character.speed += 0.1f;
		}
		else if(buttonName == "Btn_Settings")
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SettingsPopup", true);
			AudioManager.instance.PlayBackHomeQuitPause();
			GameManager.instance.TogglePause();
		}
		else if(buttonName == "Btn_Win")
		{
			GameManager.instance.GameWinTasks();
		}
		else if(buttonName == "Btn_ChangeDir")
		{
		}
		else if(buttonName == "Btn_SetWaypoint")
		{
			AudioManager.instance.PlayWaypoint();
			
			// Stores the character's current waypoint info, which the revive popup later uses to
			// respawn the character at the last waypoint.
			GameManager.instance.waypointManager.AddWaypoint(GameManager.instance.character.GetWaypointInfo());
		}
		else if(buttonName == "Btn_DelWaypoint")
		{
			AudioManager.instance.PlayWaypoint();
			GameManager.instance.waypointManager.DeleteLastWaypoint();
		}
		else if( buttonName == "Btn_Retry" )
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			GameManager.instance.ResetOnWin();
		}
		else if(buttonName == "Btn_Pause")
		{
			// Btn_Pause opens the pause popup and toggles pause, while PauseBtn only toggles it.
			Singleton<OGameMgr>.Instance.ShowPopup("SPausePopup", true);
			AudioManager.instance.PlayBackHomeQuitPause();
			GameManager.instance.TogglePause();
		}
		else if(buttonName == "PauseBtn")
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			GameManager.instance.TogglePause();
		}
		else if( buttonName == "Icon_Record" )
		{
			GameManager.instance.character.Resize();
		}
		else if( buttonName == "Btn_NextLevel" )
		{
			Singleton<LevelManager>.Instance.NextLevel();
			Singleton<OGameMgr>.Instance.PushScene("GameScene");
		}
	}
}
