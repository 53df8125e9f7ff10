/// <summary>
/// Stage-select button with three star sprites and a label. SetLock hides the stars and label and
/// disables the button when locked, and shows them and enables it otherwise. SetRating lights the
/// first one, two or three stars for ratings 1 to 3. Any other rating, such as 0, a negative value
/// or 4, shows all three stars as disabled. SetText passes the text to the label.
/// </summary>
public class StageSelectButton : OButton 
{
	public ToggleSprite m_star1;
	public ToggleSprite m_star2; 
	public ToggleSprite m_star3; 
	public OLabel 		m_stageLabel;
	
	public override void Start() 
	{
		base.Start ();
	}
	
	public void SetText( string text )
	{
		m_stageLabel.UpdateLabel(text);
	}

	public void SetLock( bool locked )
	{
		if(locked)
		{
			m_star1.gameObject.SetActive(false);
			m_star2.gameObject.SetActive(false);
			m_star3.gameObject.SetActive(false);
			m_stageLabel.gameObject.SetActive(false);

			DisableButton();
		}
		else
		{
			m_star1.gameObject.SetActive(true);
			m_star2.gameObject.SetActive(true);
			m_star3.gameObject.SetActive(true);
			m_stageLabel.gameObject.SetActive(true);
			
			EnableButton();
		}

	}

	public void SetRating( int rating )
	{
		switch(rating)
		{
		case 1:
			m_star1.SetEnabled(true);
			m_star2.SetEnabled(false);
			m_star3.SetEnabled(false);
			break;
		case 2:
			m_star1.SetEnabled(true);
			m_star2.SetEnabled(true);
			m_star3.SetEnabled(false);
			break;
		case 3:
			m_star1.SetEnabled(true);
			m_star2.SetEnabled(true);
			m_star3.SetEnabled(true);
			break;
		default:
			m_star1.SetEnabled(false);
			m_star2.SetEnabled(false);
			m_star3.SetEnabled(false);
			break;
		}
	}
	
}               // Class StageSelectButton : OButton
