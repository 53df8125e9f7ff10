using UnityEngine;

/// <summary>
/// Made by OGUIHelper.getLabel: a TextMesh label (m_label, this object when unset) with an optional
/// shadow copy behind it.
/// </summary>
public class OBasicLabel : MonoBehaviour
{
	public GameObject m_label;
	public GameObject m_shadow;
	public string m_sortingLayerName;
	public int m_sortingOrder;
	
	public void updateLabel(string text)
	{
		GameObject label = m_label ? m_label : gameObject;
		label.GetComponent<TextMesh>().text = text;
		if(m_shadow)
		{
			m_shadow.GetComponent<TextMesh>().text = text;
		}
	}
}
