using UnityEngine;

public class LoadingPopup : OPopupScene
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void OnButtonUp(string buttonName)
    {
        // Back pops the current scene, not just this popup.
        if(buttonName.Equals("ButtonBack"))
        {
            Singleton<OGameMgr>.Instance.PopScene();
        }
    }
}
