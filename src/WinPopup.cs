using UnityEngine;

public class WinPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowLeaderboard()
	{
		// Forwards to the main UI leaderboard.
		GameManager.instance.mainUI.ShowLeaderboard();
	}
}
