/*
 * Turns UI-camera taps into game actions: a point raycast that hits a button dispatches through
 * CheckButton, and a miss turns the character. Button hits can add or delete waypoints from the
 * character's position, retry through GameManager.ResetOnWin after an ad request, load HomeScene,
 * or toggle pause. Start registers the static Instance and sets up the camera.
 */
using UnityEngine;

// Keyboard/mouse controller.
public class InputManager : MonoBehaviour 
{
	public static InputManager Instance;
	public Camera uiCamera;				// UI camera (see Camera gameobject in scene for reference).
	public GameObject changeDirBtn;		// Direction button GameObject
	public GameObject addWaypointBtn;
	public GameObject delWaypointBtn;
	public GameObject charDeathBtn;
	public GameObject gameWinBtn;
    public GameObject pauseBtn;
    public GameObject retryBtn,homeBtn;
    public GameObject homeBtn2,retryBtn2;
    
    private void Start()
    {
        Instance = this;
		OCameraMgr.SetupCamera();
    }

	private void Update()
	{
	}

	// Faster up button response.
	private void RaycastFromUp()
	{
		// A zero direction makes the raycast a point test at the pointer's world position.
		RaycastHit2D hit = Physics2D.Raycast(uiCamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		if (hit.collider != null)
		{
			ButtonAnimator anim = hit.collider.gameObject.GetComponent<ButtonAnimator>();
			if (anim != null)
			{
				anim.AnimateUp();
			}
		}
	}

	// Raycast from uiCamera.
	private void RaycastFromInput()
	{
		// A tap that hits no collider within 15 units turns the character, so only taps on buttons
		// avoid a turn.
		RaycastHit2D hit = Physics2D.Raycast(uiCamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 15);
		if (hit.collider != null)
			CheckButton(hit.collider.gameObject);
		else
			GameManager.instance.character.ChangeDirection();
	}

	// Check if button was pressed. 
	private void CheckButton(GameObject clickedObj)
	{
		ButtonAnimator ba = clickedObj.GetComponent <ButtonAnimator>();
		if (ba != null)
		{
			ba.Animate();
		}
		
		if (clickedObj == addWaypointBtn)
		{
			AudioManager.instance.PlayWaypoint();
			GameManager.instance.waypointManager.AddWaypoint(GameManager.instance.character.GetWaypointInfo());
		}
		else if (clickedObj == delWaypointBtn)
		{
			AudioManager.instance.PlayWaypoint();
			GameManager.instance.waypointManager.DeleteLastWaypoint();
		}
		else if (clickedObj == retryBtn || clickedObj == retryBtn2)
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			Singleton<OAdMgr>.Instance.createAd( AdNetwork.CHARTBOOST );
			// A retry requests an ad and then restarts the level, clearing attempts.
			GameManager.instance.ResetOnWin();
		}
		else if (clickedObj == homeBtn || clickedObj == homeBtn2)
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			Application.LoadLevelAsync("HomeScene");
		}
		else if (clickedObj == pauseBtn)
		{
			AudioManager.instance.PlayBackHomeQuitPause();
			// This uses the same test as GameManager.TogglePause, but pausing also pushes
			// PausePopup.
			if( Time.timeScale < 1f )
			{
				GameManager.instance.bGamePaused = false;
				Time.timeScale = 1f;
			} else 
			{
				GameManager.instance.bGamePaused = true;
				Singleton<OGameMgr>.Instance.PushScene("PausePopup");
				Time.timeScale = 0f;
			}
		}
	}
}
