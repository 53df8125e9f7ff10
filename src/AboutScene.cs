using System;
using UnityEngine;

public class AboutScene : OGameScene
{
    public AboutScene()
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
        // Back pops this scene and returns to whichever scene pushed it.
        if(buttonName.Equals("ButtonBack"))
        {
            Singleton<OGameMgr>.Instance.PopScene();
        }
    }
}
