/*
 * HUD behaviour. Every frame it writes the waypoint count and score percentage into text meshes,
 * and it keeps the leaderboard panel hidden unless the game is won. Other code calls
 * SetDeathLabel, SetWinLabel and ShowLeaderboard to fill the death, revive and win texts and to
 * show the panel. StartCountdown arms a per-frame call to UpdateCountdown, whose body is empty
 * here. Destroying this object removes all ads through OAdMgr.
 */
using UnityEngine;

public class MainUI : MonoBehaviour
{
    public TextMesh stepsLabel;
    public TextMesh deathLabel;
    public TextMesh revivesLabel;
    public TextMesh winLabel;
    public TextMesh waypointLabel;
    public TextMesh countdownLabel;
    public GameObject charDeathPanel;
    public GameObject gameWinPanel;
    public GameObject gamePausePanel;
    public GameObject leaderboardPanel;

    bool bCountdown;
    float countdownStartTime;
    float countdownDuration = 3;

    // Use this for initialization
    void Awake ()
    {
        // Each label is set to a string of every digit and lowercase letter and then cleared
        // within the same call, so all three begin empty.
        stepsLabel.text = "1234567890abcdefghijklmnopqrstuvwxyz";
        waypointLabel.text = "1234567890abcdefghijklmnopqrstuvwxyz";
        deathLabel.text = "1234567890abcdefghijklmnopqrstuvwxyz";

        stepsLabel.text = string.Empty;
        waypointLabel.text = string.Empty;
        deathLabel.text = string.Empty;
    }

    void Update()
    {
        waypointLabel.text = GameManager.instance.waypointManager.GetWaypointCountString();
        stepsLabel.text = GameManager.instance.score + "%";

        if (leaderboardPanel != null)
        {
            // The panel that ShowLeaderboard opens stays up only while bGameWon is true; otherwise
            // this check shuts it again every frame.
            if (!GameManager.instance.bGameWon)
                leaderboardPanel.SetActive(false);
        }

        if (bCountdown)
        {
            UpdateCountdown();
        }
    }

    public void UpdateCountdown()
    {
    }

    public void ShowLeaderboard()
    {
        if (leaderboardPanel != null)
        {
            leaderboardPanel.SetActive(true);
        }
    }

    public void SetDeathLabel()
    {
        string deathTxt = " deaths";
        // Singular only for exactly one death: 1 gives "1 death", while 0 gives "0 deaths".
        if (GameManager.instance.attempts == 1)
            deathTxt = " death";
        deathLabel.text = GameManager.instance.attempts + deathTxt;
        // Same rule as GameOverPopup's revive button: a checkpoint plus at least one revive left.
        // For example, 2 revives left shows "REVIVE (2)".
        if (GameManager.instance.checkpointManager.HasCheckpoint() && GameManager.instance.revivesLeft > 0)
            revivesLabel.text = "REVIVE ("+GameManager.instance.revivesLeft+")";
        else
            revivesLabel.text = "BACK TO START";
    }

    public void StartCountdown(float duration)
    {
        // Calling this during a countdown resets the start time, so the full new duration runs
        // again.
        countdownDuration = duration;
        countdownStartTime = Time.time;
        bCountdown = true;
    }

    void SetCountdownLabel(float value)
    {
        if (countdownLabel != null)
            countdownLabel.text = value.ToString("F2");
    }

    public void SetWinLabel()
    {
        string deathTxt = " deaths";
        if (GameManager.instance.attempts == 1)
            deathTxt = " death";
        winLabel.text = GameManager.instance.attempts + deathTxt;
    }

    private void OnDestroy()
    {
        Singleton<OAdMgr>.Instance.removeAllAds();
    }

    void OnGUI()
    {
    }
}
