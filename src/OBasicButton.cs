using UnityEngine;

/// <summary>
/// Made by OGUIHelper.getButton. A tap that begins on its collider shows m_buttonDown, and its end
/// shows m_button again. It sends m_method to m_receiver, with this button's object as argument, on
/// the press when m_isOnDown is set and on the release otherwise, and plays m_audio then.
/// </summary>
public class OBasicButton : MonoBehaviour
{
	public Sprite m_button;
	public Sprite m_buttonDown;
	public AudioClip m_audio;
	public string m_method;
	public GameObject m_receiver;
	public bool m_isOnDown;
	
	private bool m_isPressed;
	
	void Update()
	{
		if(Util.isTouchDown() && Util.isSpriteTouch(gameObject))
		{
			m_isPressed = true;
			GetComponent<SpriteRenderer>().sprite = m_buttonDown;
			if(m_isOnDown)
			{
				Send();
			}
		}
		if(m_isPressed && Util.isTouchUp())
		{
			m_isPressed = false;
			GetComponent<SpriteRenderer>().sprite = m_button;
			if(!m_isOnDown)
			{
				Send();
			}
		}
	}
	
	private void Send()
	{
		if(m_audio)
		{
			Singleton<OAudioMgr>.Instance.PlaySFX(m_audio, false);
		}
		m_receiver.SendMessage(m_method, gameObject);
	}
}
