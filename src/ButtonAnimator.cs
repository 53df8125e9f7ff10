using UnityEngine;

/// <summary>
/// Animate squeezes the object; its scale comes back after a few frames, or at once with
/// AnimateUp. Frames are counted, so it also works while the game is paused.
/// </summary>
public class ButtonAnimator : MonoBehaviour
{
	const float SQUEEZE = 0.9f;
	const int FRAMES = 6;
	
	private Vector3 m_scale;
	private int m_framesLeft;
	
	public void Animate()
	{
		if(m_framesLeft == 0)
		{
			m_scale = transform.localScale;
		}
		transform.localScale = m_scale * SQUEEZE;
		m_framesLeft = FRAMES;
	}
	
	public void AnimateUp()
	{
		if(m_framesLeft > 0)
		{
			m_framesLeft = 0;
			transform.localScale = m_scale;
		}
	}
	
	void Update()
	{
		if(m_framesLeft > 0)
		{
			m_framesLeft--;
			if(m_framesLeft == 0)
			{
				transform.localScale = m_scale;
			}
		}
	}
}
