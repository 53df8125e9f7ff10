using UnityEngine;
using System.Collections;

/// <summary>
/// A label that counts up from 0 to a score, one step a frame, and takes a colour once the count
/// passes the previous best.
/// </summary>
public class OLabelCountUp : OLabel
{
	private Color m_startColor;
	private bool m_hasStartColor;
	
	/// <summary>
	/// Each count starts in the label's first colour. The count takes at most about 60 frames.
	/// </summary>
	public void AnimateCount(int target, int previousHigh, Color color)
	{
		TextMesh mesh = GetTextMesh();
		if(!m_hasStartColor)
		{
			m_startColor = mesh.color;
			m_hasStartColor = true;
		}
		mesh.color = m_startColor;
		StopAllCoroutines();
		StartCoroutine(Count(target, previousHigh, color));
	}
	
	private IEnumerator Count(int target, int previousHigh, Color color)
	{
		int step = 1 + target / 60;
		int value = 0;
		while(value < target)
		{
			value += step;
			if(value > target)
			{
				value = target;
			}
			UpdateLabel("" + value);
			if(value > previousHigh)
			{
				GetTextMesh().color = color;
			}
			yield return null;
		}
	}
}
