/*
 * Hides the game root while the popup is shown; Escape or the "Btn_OK" button closes the popup and
 * shows the root again.
 */
using UnityEngine;

public class SAboutPopup : OPopupScene
{
    public GameObject m_gameRoot;

    void OnEnable()
    {
        m_gameRoot.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<OGameMgr>.Instance.HidePopup();
            m_gameRoot.SetActive(true);
        }
    }

    public override void OnButtonUp(string buttonName)
    {
        if (buttonName == "Btn_OK")
        {
            Singleton<OGameMgr>.Instance.HidePopup();
            m_gameRoot.SetActive(true);
        }
    }
}
