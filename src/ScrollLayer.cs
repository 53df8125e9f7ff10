using UnityEngine;

/// <summary>
/// Scrolls its transform up and down with a drag anywhere on the screen. A drag longer than
/// m_dragThreshold world units counts as scrolling, and IsScrolling stays true until the next touch
/// begins, so the release that ends a drag is not taken as a tap.
/// </summary>
public class ScrollLayer : MonoBehaviour
{
	public float m_dragThreshold = 0.2f;
	
	private bool m_isDragging;
	private bool m_isScrolling;
	private float m_touchStartY;
	private float m_layerStartY;
	
	void Update()
	{
		OInputMgr input = Singleton<OInputMgr>.Instance;
		if(input.isTouchDown())
		{
			m_isDragging = true;
			m_isScrolling = false;
			m_touchStartY = input.GetTouch_WorldPoint().y;
			m_layerStartY = transform.localPosition.y;
		}
		else if(input.isTouchUp())
		{
			m_isDragging = false;
		}
		else if(m_isDragging)
		{
			float dragY = input.GetTouch_WorldPoint().y - m_touchStartY;
			if(Mathf.Abs(dragY) > m_dragThreshold)
			{
				m_isScrolling = true;
			}
			if(m_isScrolling)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, m_layerStartY + dragY, transform.localPosition.z);
			}
		}
	}
	
	public bool IsScrolling()
	{
		return m_isScrolling;
	}
}
