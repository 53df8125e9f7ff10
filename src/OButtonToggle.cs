using UnityEngine;

/// <summary>
/// An on/off button: a tap flips the state and the sprite, then reports like a plain button, so
/// the scene reads the new state with GetToggle.
/// </summary>
public class OButtonToggle : OButton
{
	public Sprite m_spriteOn;
	public Sprite m_spriteOff;
	
	private bool m_isOn;
	
	public void SetToggle(bool value)
	{
		m_isOn = value;
		SpriteRenderer render = GetComponent<SpriteRenderer>();
		if(render)
		{
			render.sprite = value ? m_spriteOn : m_spriteOff;
		}
	}
	
	public bool GetToggle()
	{
		return m_isOn;
	}
	
	public override void OnUp()
	{
		SetToggle(!m_isOn);
		base.OnUp();
	}
}
