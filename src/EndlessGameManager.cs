/*
 * Endless-mode GameManager that registers itself as GameManager.instance in Awake; game over kills
 * the character and shows the game-over popup.
 */
using UnityEngine;

public class EndlessGameManager : GameManager
{
	public SegmentManager segmentManager;
	public EndlessWallManager endlessWallManager;

	void Awake(){
			GameManager.instance = this;
	}

	void Start ()
	{
	}

	public override void GameOverTasks() {
		AudioManager.instance.PlayElectrocute();
		electrocuteBlackout.SetActive(true);
		character.Kill();
		bGameOver = true;
		Singleton<OGameMgr>.Instance.ShowPopup("GameOverScene", true);
	}

	protected override void Reset(){
		segmentManager.Reset ();
		endlessWallManager.Reset ();
		electrocuteBlackout.SetActive(false);
		// Cleared before camCharFollow.Reset(false), which skips repositioning while bGameOver is
		// true.
		bGameOver = false;
		character.Reset ();
		camCharFollow.Reset (false);
		bGameWon = false;
	}
}
