using UnityEngine;

/// <summary>
/// A tap that begins on this object's collider calls OnDown, and the end of that tap calls OnUp.
/// The current scene hears OnButtonDown(name) on the press and OnButtonUp(name), with the button
/// sound, on the release. A disabled button ignores taps.
/// </summary>
public class OButton : MonoBehaviour
{
	public AudioClip m_buttonAudio;
	
	private bool m_isEnabled = true;
	private bool m_isPressed;
	
	public virtual void Start()
	{
	}
	
	public void Update()
	{
		if(!m_isEnabled)
		{
			return;
		}
		if(Util.isTouchDown() && Util.isSpriteTouch(gameObject))
		{
			m_isPressed = true;
			OnDown();
		}
		if(m_isPressed && Util.isTouchUp())
		{
			m_isPressed = false;
			OnUp();
		}
	}
	
	public virtual void OnDown()
	{
		Singleton<OGameMgr>.Instance.GetCurrentGameScene().OnButtonDown(name);
	}
	
	public virtual void OnUp()
	{
		Singleton<OGameMgr>.Instance.GetCurrentGameScene().OnButtonUp(name);
		if(m_buttonAudio)
		{
			Singleton<OAudioMgr>.Instance.PlaySFX(m_buttonAudio, false);
		}
	}
	
	public void EnableButton()
	{
		m_isEnabled = true;
	}
	
	public void DisableButton()
	{
		m_isEnabled = false;
		m_isPressed = false;
	}
}
