using System;
using UnityEngine;

public class MenuPopup : OPopupScene
{
    public MenuPopup()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void OnButtonUp(string buttonName)
    {
        if (buttonName.Equals("Btn_MenuElectricFence"))
        {
        }
        else if(buttonName.Equals("Btn_MenuMinefield"))
        {
            // The minefield button opens StageSelectPopup over this one.
            Singleton<OGameMgr>.Instance.ShowPopup("StageSelectPopup", true);
        }
    }
}
