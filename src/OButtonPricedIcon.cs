using UnityEngine;

/// <summary>
/// A button showing an item, a text, a price and an icon.
/// </summary>
public class OButtonPricedIcon : OButton
{
	public OLabel m_itemLabel;
	public OLabel m_textLabel;
	public OLabel m_priceLabel;
	public SpriteRenderer m_icon;
	
	public void SetItem(string text)
	{
		m_itemLabel.UpdateLabel(text);
	}
	
	public void SetText(string text)
	{
		m_textLabel.UpdateLabel(text);
	}
	
	public void SetPrice(string text)
	{
		m_priceLabel.UpdateLabel(text);
	}
	
	public void SetIcon(Sprite icon)
	{
		m_icon.sprite = icon;
	}
}
