/*
 * Stage select screen. Start sets each button from the level with the same index and scrolls so
 * the last unlocked level's button lines up with the layer's origin. Button releases are ignored
 * while the layer scrolls. Stage buttons set the current level from their own name and open the
 * stage popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StageSelectScene : OGameScene
{
    public List<StageSelectButton> m_buttonList;

    public StageSelectScene()
    {
    }

    // Use this for initialization
    void Start()
    {
        int i = 0;
        foreach(StageSelectButton button in m_buttonList)
        {
            Level level = Singleton<LevelManager>.Instance.GetLevel(i);
            button.SetLock(level.m_levelLocked);
            button.SetRating(level.GetStarRating());
            button.SetText("" + (i + 1));
            if(!level.m_levelLocked)
            {
                // Each unlocked level overwrites this value, so the final position comes from the
                // last unlocked button. For example, a button at y 4 puts the layer at y -4.
                m_scrollLayer.transform.localPosition = 
                    new Vector3(m_scrollLayer.transform.localPosition.x, -1.0f * button.gameObject.transform.localPosition.y, m_scrollLayer.transform.localPosition.z);
            }

            i++;
        }
    }

    void OnEnable()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void OnButtonUp(string buttonName)
    {
        // Ignoring releases during a scroll means that ending a drag on a button does not trigger
        // it.
        if(m_scrollLayer.IsScrolling())
        {
            return;
        }

        if(buttonName.Equals("Btn_Settings"))
        {
            Singleton<OGameMgr>.Instance.ShowPopup("SettingsPopup", true);

        }

        if(buttonName.Contains("Btn_Stage"))
        {
            // Parses the third '_'-separated part of the name, so "Btn_Stage_3" sets level 3. A
            // name with fewer parts, or a non-numeric third part, throws.
            Singleton<LevelManager>.Instance.m_currentLevel = int.Parse(buttonName.Split('_')[2]);
            Singleton<OGameMgr>.Instance.ShowPopup("StagePopup", true);
        }

        if(buttonName.Contains("Btn_Back"))
        {
            Singleton<OGameMgr>.Instance.PopScene();
        }
    }
}
