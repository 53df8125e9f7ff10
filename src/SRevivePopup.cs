/*
 * Revive countdown shown when the character dies. OnEnable starts a 2.8 second timer, moves the
 * character to the last waypoint as a faint ghost and labels the button by the stored revive
 * count. FixedUpdate runs the countdown, pulses the ghost's alpha and drives a cutoff shader value
 * on the timer object; at zero it hides the popup and ends the game. Spending a revive calls
 * Revive and stores the lowered count.
 */
using UnityEngine;

public class SRevivePopup : OPopupScene {
	public GameObject m_HUD;
	public GameObject m_PauseBtn;
	public OLabel m_reviveText;
	public OLabel m_reviveCount;
	public OButton m_reviveButton;

	public GameObject m_timerObject;
	private float m_fadeInValue = 0f;
	private float m_timeToClose;

	private SpriteRenderer m_charSprite;
	private bool m_isFadeUp = true;

	void OnEnable() {

		m_charSprite = GameManager.instance.character.sprite;
		m_fadeInValue = 0.0f;

		m_timeToClose = 2.8f;
		// The cutoff is the remaining fraction of the time, so 2.8 of 2.8 gives 1 at the start.
		m_timerObject.renderer.material.SetFloat("_Cutoff",Mathf.InverseLerp(0,2.8f,m_timeToClose));

		m_HUD.SetActive(true);
		m_PauseBtn.SetActive(false);

		AudioManager.instance.PlayButtonPress();

		int reviveCount = Singleton<ODBMgr>.Instance.getInt(ODBKeys.REVIVE_COUNT);
		
		m_reviveCount.UpdateLabel("" + reviveCount);

		// Without a waypoint, the character is left where it is.
		if(GameManager.instance.waypointManager.DoesHaveWaypoints())
		{
			Waypoint wayP = GameManager.instance.waypointManager.GetLastWaypoint();
			GameManager.instance.character._transform.position = wayP.pos;
			GameManager.instance.character.gameObject.SetActive(true);
			m_charSprite.gameObject.SetActive(true);

			GameManager.instance.camCharFollow.Reset(false);

			m_charSprite.color = new Color(1,1,1,0.1f);
			// The ghost starts at alpha 0.1, rotated 180 degrees about Y.
			m_charSprite.transform.rotation = Quaternion.Euler(0,180,0);
		}


		if(reviveCount <= 0)
		{
			m_reviveText.UpdateLabel("GET MORE REVIVES");
		}
		else
		{
			m_reviveText.UpdateLabel("REVIVE");
		}
	}

	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so the timer counts fixed
		// steps, not rendered frames.
		m_timeToClose -= Time.deltaTime;
		
		if(m_timeToClose <= 0)
		{
			Singleton<OGameMgr>.Instance.HidePopup();
			GameManager.instance.GameOver();
			m_HUD.SetActive(true);
		}

		// Alpha climbs in 0.05 steps to 0.8, then falls back to 0 and repeats. Each turn at the
		// top plays a step sound.
		if(m_isFadeUp)
		{
			if(m_fadeInValue < 0.8f)
			{
				m_fadeInValue += 0.05f;
				m_charSprite.color = new Color(1,1,1,m_fadeInValue);
			}
			else
			{
				m_isFadeUp = !m_isFadeUp;
				AudioManager.instance.PlayStep();
			}
		}
		else
		{
			if(m_fadeInValue > 0f)
			{
				m_fadeInValue -= 0.05f;
				m_charSprite.color = new Color(1,1,1,m_fadeInValue);
			}
			else
			{
				m_isFadeUp = !m_isFadeUp;
			}
		}


		// With 1.4 s left the cutoff is 0.5. Once under 0.025 s it jumps back to 1.
		if(m_timeToClose > 0.025f)
			m_timerObject.renderer.material.SetFloat("_Cutoff",Mathf.InverseLerp(0,2.8f,m_timeToClose ));
		else
			m_timerObject.renderer.material.SetFloat("_Cutoff",Mathf.InverseLerp(0,2.8f,2.8f));

	}

	public void Revive()
	{
		GameManager.instance.ReviveCharacter();
		Singleton<OGameMgr>.Instance.HidePopup();
		m_PauseBtn.SetActive(true);
	}
	
	override public void OnButtonUp(string buttonName)
	{
		if(buttonName == "Btn_Currency")
		{
			int reviveCount = Singleton<ODBMgr>.Instance.getInt(ODBKeys.REVIVE_COUNT);

			// The count is lowered and saved only after a successful revive. With none left, the
			// rewards popup opens and the HUD is hidden.
			if(reviveCount > 0)
			{
				Revive();
				reviveCount--;
				Singleton<ODBMgr>.Instance.setInt(ODBKeys.REVIVE_COUNT, reviveCount);
				m_reviveCount.UpdateLabel("" + reviveCount);
			}
			else
			{
				Singleton<OGameMgr>.Instance.ShowPopup("SRewardsPopup",true);
				m_HUD.SetActive(false);
			}
		}
		else if( buttonName == "Btn_Skip" )
		{
			Singleton<OGameMgr>.Instance.HidePopup();
			GameManager.instance.GameOver();
			m_HUD.SetActive(true);
		}
		else if( buttonName == "Btn_Rewards" )
		{
			Singleton<OGameMgr>.Instance.ShowPopup("SRewardsPopup", true);
		}
		
	}
}
