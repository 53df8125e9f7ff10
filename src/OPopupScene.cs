using UnityEngine;

/// <summary>
/// A popup registers with OGameMgr and starts hidden. It does not run OGameScene.Awake, so it
/// never becomes the current scene; OGameMgr.ShowPopup shows it.
/// </summary>
public class OPopupScene : OGameScene
{
	public override void Awake()
	{
		Singleton<OGameMgr>.Instance.AddPopup(this);
		gameObject.SetActive(false);
	}
}
