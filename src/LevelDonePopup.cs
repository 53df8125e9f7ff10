/*
 * Level-complete popup. Each time it is enabled, it shows one star per rating point of the current
 * level. It also handles the next-level, retry and stage-select buttons.
 */
using UnityEngine;

public class LevelDonePopup : OPopupScene
{
	public GameObject m_star1;
    public GameObject m_star2;
    public GameObject m_star3;
    public LevelDonePopup()
    {
    }

    void OnEnable()
    {
        int rating = Singleton<LevelManager>.Instance.GetCurrentLevel().GetStarRating();

        // All three stars are switched on first, so stars hidden during an earlier showing come
        // back. The checks below then hide stars from the top down: rating 2 hides only star 3,
        // and rating 0 or less hides all three.
        m_star1.gameObject.SetActive(true);
        m_star2.gameObject.SetActive(true);
        m_star3.gameObject.SetActive(true);

        Debug.Log("Level Done Rating : " + rating);
        if(rating < 3)
        {
            m_star3.gameObject.SetActive(false);
        }

        if(rating < 2)
        {
            m_star2.gameObject.SetActive(false);
        }

        if(rating < 1)
        {
            m_star1.gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () 
    {
	}

    public override void OnButtonUp(string buttonName)
    {
        if (buttonName.Equals("Btn_NextLevel"))
        {
            // Advances to the next level (the last stays on itself), then pushes GameScene so it loads.
            Singleton<LevelManager>.Instance.NextLevel();
            Singleton<OGameMgr>.Instance.PushScene("GameScene");
        }
        else if (buttonName.Equals("Btn_Retry"))
        {
            // Retry stays in the current scene: it resets through GameManager and then hides the
            // popup, instead of pushing a scene.
            AudioManager.instance.PlayBackHomeQuitPause();
            GameManager.instance.ResetOnWin();
            Singleton<OGameMgr>.Instance.HidePopup();
        }
        else if (buttonName.Equals("Btn_StageSelect"))
        {
            Singleton<OGameMgr>.Instance.PushScene("StageSelectScene");
        }
    }
}
