using UnityEngine;

public class ToggleSprite : OSprite 
{
	public Sprite 	m_disableSprite;
	
	/// <summary>
	/// Captured in Awake from the renderer's starting sprite; it stays null without a
	/// SpriteRenderer.
	/// </summary>
	private Sprite 	m_enableSprite;
	
	void Awake() 
	{
		// if the object has a sprite renderer component, then remember its sprite
		if( GetComponent<SpriteRenderer>() )
		{
			m_enableSprite = GetComponent<SpriteRenderer>().sprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Swaps between the sprite from Awake and m_disableSprite. This needs a SpriteRenderer on the
	/// same object.
	/// </summary>
	public void SetEnabled( bool enabled )
	{
		if(enabled)
		{
			transform.GetComponent<SpriteRenderer>().sprite = m_enableSprite;
		}
		else
		{
			transform.GetComponent<SpriteRenderer>().sprite = m_disableSprite;
		}
		
	}
}			// class ToggleSprite : OSprite 
