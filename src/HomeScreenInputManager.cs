/*
 * On each left click or touch, casts a 2D point ray from the main camera at the pointer and
 * animates any ButtonAnimator it hits. The play button loads gameSceneName asynchronously and quit
 * exits the application; settings and shop only play a sound.
 */
using UnityEngine;

public class HomeScreenInputManager : MonoBehaviour {

	public string gameSceneName;
	public GameObject quitBtn;
	public GameObject playBtn;
	public GameObject settingsBtn;
	public GameObject shopBtn;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) 
			RaycastFromInput ();
	}

	void RaycastFromInput()
	{
		RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		if (hit.collider != null) 
			CheckButton (hit.collider.gameObject);
	}

	void CheckButton(GameObject clickedObj)
	{
		ButtonAnimator ba = clickedObj.GetComponent <ButtonAnimator>();
		if (ba != null) {
			ba.Animate();
		}
		if (clickedObj == playBtn) 
		{
			AudioManager.instance.PlayButtonPress();
			Application.LoadLevelAsync(gameSceneName);
		}
		else if (clickedObj == quitBtn)
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			Application.Quit();
		}
		else if ( clickedObj == settingsBtn )
		{
			AudioManager.instance.PlayButtonPress();
		}
		else if ( clickedObj == shopBtn )
		{
			AudioManager.instance.PlayButtonPress();
		}
	}
}
