/*
 * In-game HUD scene. Every frame it refreshes the deaths, waypoints-left and speed labels from
 * GameManager, and it turns the character on a new touch. Its buttons reach into GameManager, the
 * character, the waypoint manager and AudioManager to adjust speed, pause behind the settings
 * popup, add or remove waypoints, retry, resize and move to the next level. Start fills the labels
 * once, so they hold values before the first Update.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class GameScene : OGameScene
{
    public OLabel m_label;
    public OLabel m_labelWaypoint;
    public OLabel m_labelDebug;

    public GameScene()
    {
    }

    // Use this for initialization
    void Start()
    {
        m_label.UpdateLabel("DEATHS " + GameManager.instance.attempts);
        m_labelWaypoint.UpdateLabel("" + GameManager.instance.m_waypointsLeft);
        m_labelDebug.UpdateLabel("Speed " + GameManager.instance.character.speed);
    }

    // Update is called once per frame
    void Update()
    {
        // Only the frame a finger goes down turns, not every frame it stays down.
        if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            GameManager.instance.character.ChangeDirection();
        }

        m_label.UpdateLabel("DEATHS " + GameManager.instance.attempts);
        m_labelWaypoint.UpdateLabel("" + GameManager.instance.m_waypointsLeft);
        m_labelDebug.UpdateLabel("Speed " + GameManager.instance.character.speed);
    }

    /// <summary>
    /// Coroutine that waits 0.1 seconds, then plays the waypoint sound and records a waypoint from
    /// the character's state at that later moment, not at the moment it started.
    /// </summary>
    protected IEnumerator AddWaypointRoutine()
    {
        yield return new WaitForSeconds(0.1f);
        AudioManager.instance.PlayWaypoint();
        GameManager.instance.waypointManager.AddWaypoint(GameManager.instance.character.GetWaypointInfo());
    }

    /// <summary>
    /// Acts on press rather than release, so Btn_ChangeDir turns the character as soon as it goes
    /// down. The log line runs for every button press, whatever its name.
    /// </summary>
    public override void OnButtonDown(string buttonName)
    {
        Debug.Log("Down Change Dir");
        if(buttonName.Equals("Btn_ChangeDir"))
        {
            GameManager.instance.character.ChangeDirection();
        }
    }

    public override void OnButtonUp(string buttonName)
    {
        if (buttonName.Equals("ButtonDecrease"))
        {
            // Changes in steps of 0.1 with no clamp in this method, so repeated presses keep
            // moving the speed in either direction.
            GameManager.instance.character.speed -= 0.1f;
        }
        else if (buttonName.Equals("ButtonIncrease"))
        {
            GameManager.instance.character.speed += 0.1f;
        }
        else if(buttonName.Equals("Btn_Settings"))
        {
            // Opens the settings popup, plays the menu sound and toggles pause. SettingsPopup's
            // back button later clears bGamePaused and the time scale itself.
            Singleton<OGameMgr>.Instance.ShowPopup("SettingsPopup", true);
            AudioManager.instance.PlayBackHomeQuitPause();
            GameManager.instance.TogglePause();
        }
        else if(buttonName.Equals("Btn_Win"))
        {
            GameManager.instance.GameWinTasks();
        }
        else if(buttonName.Equals("Btn_SetWaypoint"))
        {
            AudioManager.instance.PlayWaypoint();
            // Saves the waypoint immediately from the character's current state, unlike the
            // 0.1-second delay in AddWaypointRoutine.
            GameManager.instance.waypointManager.AddWaypoint(GameManager.instance.character.GetWaypointInfo());
        }
        else if(buttonName.Equals("Btn_DelWaypoint"))
        {
            AudioManager.instance.PlayWaypoint();
            GameManager.instance.waypointManager.DeleteLastWaypoint();
        }
        else if(buttonName.Equals("Btn_Retry"))
        {
            AudioManager.instance.PlayBackHomeQuitPause();
            GameManager.instance.ResetOnWin();
        }
        else if (buttonName.Equals("PauseBtn"))
        {
            AudioManager.instance.PlayBackHomeQuitPause();
            GameManager.instance.TogglePause();
        }
        else if (buttonName.Equals("Icon_Record"))
        {
            GameManager.instance.character.Resize();
        }
        else if (buttonName.Equals("Btn_NextLevel"))
        {
            // Advances the current level (the last stays on itself), then pushes GameScene so that level loads.
            Singleton<LevelManager>.Instance.NextLevel();
            Singleton<OGameMgr>.Instance.PushScene("GameScene");
        }
    }
}
