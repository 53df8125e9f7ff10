/*
 * Level-complete popup. It shows the death count and the current level's star rating, then offers
 * next level, retry or stage select.
 */
using UnityEngine;

public class SLevelDonePopup : OPopupScene 
{

	public OLabel m_lblDeaths;
	public GameObject m_star1;
	public GameObject m_star2;
	public GameObject m_star3;


	void OnEnable()
	{
		m_lblDeaths.UpdateLabel("Deaths " + GameManager.instance.attempts);

		int starRating = Singleton<LevelManager>.Instance.GetCurrentLevel().GetStarRating();

		// All three stars are shown first, and the checks then hide them from the top down. A
		// rating of 1 leaves only star 1, a rating of 3 or more shows all three, and 0 or less
		// hides every star.
		m_star1.gameObject.SetActive(true);
		m_star2.gameObject.SetActive(true);
		m_star3.gameObject.SetActive(true);

		Debug.Log("Level Done Rating : " + starRating);
		if(starRating < 3)
		{
			m_star3.gameObject.SetActive(false);
		}
		if(starRating < 2)
		{
			m_star2.gameObject.SetActive(false);
		}
		if(starRating < 1)
		{
			m_star1.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	override public void OnButtonUp(string buttonName)
	{
		if(buttonName == "Btn_NextLevel")
		{
			Singleton<LevelManager>.Instance.NextLevel();
			Singleton<OGameMgr>.Instance.PushScene("GameScene");
		}
		else if( buttonName == "Btn_Retry" )
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			Singleton<OGameMgr>.Instance.HidePopup();
			GameManager.instance.ResetOnWin();
		}
		else if(buttonName == "Btn_StageSelect")
		{
			Singleton<OGameMgr>.Instance.PushScene("StageSelectScene");
		}
	}
}
