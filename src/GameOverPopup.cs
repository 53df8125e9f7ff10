/*
 * Game-over popup. Each time it is enabled, it restarts its countdown clock, enables the revive
 * button only when a checkpoint exists and revives remain, shows the death count, and slides a
 * progress marker by score over maxScore. UpdateCountdown, when called, hides the popup once the
 * countdown has run out and otherwise shows the seconds left. Buttons go to stage select, revive
 * at the last waypoint, or reset from the start.
 */
using UnityEngine;

public class GameOverPopup : OPopupScene
{
    public TextMesh m_countdownLabel;

    public OButton m_reviveButton;

    public GameObject m_progressObject;
    public OLabel m_deathLabel;

    bool bCountdown;
    float countdownStartTime;
    float countdownDuration = 3f;

    public GameOverPopup()
    {
    }

    void OnEnable()
    {
        countdownStartTime = Time.time;

        if(!(GameManager.instance.checkpointManager.HasCheckpoint() && GameManager.instance.revivesLeft > 0))
        {
            m_reviveButton.DisableButton();
        }
        else
        {
            m_reviveButton.EnableButton();
        }

        m_deathLabel.UpdateLabel("Deaths : " + GameManager.instance.attempts);

        // Maps score/maxScore onto x from -2.6 to 3.0, keeping y and z. For example, score 50 of
        // maxScore 100 gives -2.6 + 5.6 * 0.5 = 0.2. The 1.0f factor makes the division floating
        // point.
        m_progressObject.gameObject.transform.position = 
            new Vector3(-2.6f + (5.6f) * (1.0f * GameManager.instance.score) / GameManager.instance.maxScore, m_progressObject.gameObject.transform.position.y, m_progressObject.gameObject.transform.position.z);
    }

	// Update is called once per frame
	void Update () 
    {
	}

    public void UpdateCountdown()
    {
        // Seconds left. With a duration of 3 and 1.2 seconds elapsed, t is 1.8, shown as "1.80".
        // Once t drops below zero, the popup hides instead.
        float t = countdownDuration - (Time.time - countdownStartTime);
        if (t < 0)
        {
            bCountdown = false;
            Singleton<OGameMgr>.Instance.HidePopup();
        }
        else
        {
            SetCountdownLabel(t);
        }
    }

    void SetCountdownLabel(float value)
    {
        if (m_countdownLabel != null)
            m_countdownLabel.text = value.ToString("F2");
    }

    public override void OnButtonUp(string buttonName)
    {
        if(buttonName.Equals("Btn_StageSelect"))
        {
            Singleton<OGameMgr>.Instance.PushScene("StageSelectScene");
	    }

        if (buttonName.Equals("Btn_Revive"))
        {
            Singleton<OGameMgr>.Instance.HidePopup();
            GameManager.instance.ResetToWaypoint();
        }

        if (buttonName.Equals("Btn_BackStart"))
        {
            Singleton<OGameMgr>.Instance.HidePopup();
            GameManager.instance.ResetOnDeath();
        }
    }
}
