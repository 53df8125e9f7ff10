/*
 * Runs one play session: Awake registers the static instance, reads the tutorial flag and builds
 * and spawns the opening chunks through DynamicLevelManager, then OnStartGame sets the speed from
 * the best score and enters INGAME. AddScore counts points only while m_noScore is false, and
 * IncreaseDifficulty spawns more chunks, raises m_level and speeds the character up. A death goes
 * GameOverTasks, then GameOverRoutine after 1.2 seconds, then either GameOver or the revive popup,
 * and ReviveCharacter resumes play. The Reset family restores time scale, flags, character,
 * pursuer and camera, and a win saves star flags to the current Level and unlocks the next.
 */
using UnityEngine;
using System.Collections;

// Main driver behind all the game logic.
public class GameManager : MonoBehaviour 
{	
	/// <summary>
	/// GameWinTasks grants the deaths star when attempts is at most this, so 10 deaths still earn
	/// it and 11 do not.
	/// </summary>
	public const int DEATH_TARGET_VALUE = 10;

	public GAMESTATE eCurState;					
    public GameObject                       m_pauseButton;  
	/// <summary>
	/// Assigned in Awake; other scripts reach this manager, its character and its sub-managers
	/// through it.
	/// </summary>
	public static GameManager instance;			// Instance.
	public Camera m_gameCamera;				
    public OLabel m_label; 
	public Character character;					// Character.
	public WallManager wallManager;				// Wall controller.
	public InputManager input;					// Keyboard/mouse input.
	public WaypointManager waypointManager;		// Waypoint manager.
	public CheckpointManager checkpointManager;	// Checkpoint manager.
	public PursuerManager pursuerManager;		// Pursuer manager
	public MainUI mainUI;						// Main UI manager.
	public CameraCharacterFollow camCharFollow;	// Cam follow.
	public GameObject wallRoot;					// Wall root.
	public Transform startMarker;				// Start marker GameObject.
	public Transform endMarker;					// End marker GameObject.
	public Camera uiCamera;						// UI camera.
	public int score;							// Current score.
	public bool bGameOver;						// True if game has ended.
	public bool bGameWon;						// True if game has been won.
    public bool bGamePaused;
	/// <summary>
	/// Raised by each GameOverTasks call and cleared only by ResetOnWin, so it counts deaths across
	/// retries of one level.
	/// </summary>
	public int attempts=0;						// Number of attempts.
	public GameObject electrocuteBlackout;		// Blackout on electrocution.
	public int maxScore = 100;

	public int reviveCount = 0;
	public int initialRevivesCount = 5;			// Number of revives at the start of a track.
	public int revivesLeft = 0;					// Number of revives left.
	public int m_waypointsLeft = 5;				// Waypoints left.
	/// <summary>
	/// Start and ResetToWaypoint set it, GameOverTasks sets it on death, and ReviveCharacter clears
	/// it.
	/// </summary>
	public bool m_noScore = true;				// True if scoring is not allowed.
	
	public int m_starboxMax;					// Total number of starboxes.
	public int m_starboxCurrent;				// Number of starboxes collected.

	public System.Collections.Generic.List<StarboxMarker> m_starboxList;	// Starbox list.

	public GameObject m_playerSprite;			// Character sprite GameObject.

	/// <summary>
	/// Points shown on m_label; GameOverRoutine offers a revive only while this is above zero.
	/// </summary>
	public int m_turnsScore;
	/// <summary>
	/// Raised by IncreaseDifficulty and zeroed by ResetScore; it picks the sprite and the speed
	/// step.
	/// </summary>
	public int m_level;

    public OLabel       m_StageText;
	public int m_bestScore;

    public OLabel       m_messageLabel;

	public Fader		m_fader;

	public bool 		m_hasResultsShowed = false;

	// Walkthrough
	public bool		m_isTutorial = false;
	/// <summary>
	/// TriggerTutorial uses entries 0 and 1, so it needs at least two.
	/// </summary>
	public System.Collections.Generic.List<GameObject>		m_tutorialObject;
	public GameObject	m_hudObject;
	public int			m_tutorialStep = 0;
	
	// Call this function to add starboxes to the list.
	public void AddStarboxObject(GameObject obj)
	{
		// Awake zeroes this count but not the list, so registrations must come after Awake or the
		// total will not match the list.
		m_starboxMax++;
		m_starboxList.Add(obj.GetComponent<StarboxMarker>());
	}

    private void Awake()
    {
        instance = this;
        m_starboxMax = 0;

        eCurState = GAMESTATE.INTRO;

		// The tutorial runs until TriggerTutorial step 6 stores FINISH_TUTORIAL; before that the
		// flag reads false and this is true.
		m_isTutorial = !Singleton<ODBMgr>.Instance.getBool(ODBKeys.FINISH_TUTORIAL) ;
		InitializeChunks();
    }

	private void InitializeChunks()
	{
		System.Collections.Generic.List <string> segmentGroup = new System.Collections.Generic.List<string>();

		// Initial design stage
		segmentGroup.Add("W03");
		segmentGroup.Add("W04");
		segmentGroup.Add("W05");
		segmentGroup.Add("F05");
		segmentGroup.Add("F02");
		segmentGroup.Add("N02");
		segmentGroup.Add("N03");
		segmentGroup.Add("N04");
		segmentGroup.Add("N05");
		segmentGroup.Add("F04");
		segmentGroup.Add("F08");
		segmentGroup.Add("F09");
		segmentGroup.Add("N10");
		segmentGroup.Add("F03");
		segmentGroup.Add("F06");
		segmentGroup.Add("F07");
		segmentGroup.Add("F10");
		segmentGroup.Add("N07");
		
		
		// The chunk set must exist before RandomizeLevel and the spawn calls below draw from it.
		Singleton<DynamicLevelManager>.Instance.CreateChunks(segmentGroup, 7);

		// Registers F04, F03 and F06 with the object manager under the generated-level path in the
		// scene.
		Singleton<OObjectMgr>.Instance.AddNewObject("F04", "Segments/", 4, "SGameScene/WallRoot/GENERATED_LEVEL");
		Singleton<OObjectMgr>.Instance.AddNewObject("F03", "Segments/", 4, "SGameScene/WallRoot/GENERATED_LEVEL");
		Singleton<OObjectMgr>.Instance.AddNewObject("F06", "Segments/", 4, "SGameScene/WallRoot/GENERATED_LEVEL");
		

		Singleton<DynamicLevelManager>.Instance.RandomizeLevel(0, 100, 5, true);

		if ( m_isTutorial )
		{
			// The tutorial places the R02 chunk first, then the same root and next chunks as a
			// normal run.
			Singleton<DynamicLevelManager>.Instance.SpawnChunk("R02");
			Singleton<DynamicLevelManager>.Instance.SpawnRoot();
			Singleton<DynamicLevelManager>.Instance.SpawnNext(5);
			m_tutorialStep = 0;
		}else
		{
			Singleton<DynamicLevelManager>.Instance.SpawnRoot();
			Singleton<DynamicLevelManager>.Instance.SpawnNext(5);
		}
	}

	public void TriggerTutorial( int step )
	{
		// Only the step the tutorial is waiting for is handled. Cases 2 and 6 advance the step by
		// one; 4 and 5 leave it unchanged, so calling them again repeats their effect.
		if ( step != m_tutorialStep )
			return;

		switch( step )
		{
		case 2:
			m_tutorialObject[0].SetActive(true);
			m_hudObject.SetActive(false);
			m_tutorialStep++;
			AudioManager.instance.PlayStep();
			break;

		case 4:
			m_tutorialObject[0].SetActive(false);
			m_hudObject.SetActive(false);
			AudioManager.instance.PlayStep();
			break;

		case 5:
			m_tutorialObject[1].SetActive(true);
			m_hudObject.SetActive(false);
			AudioManager.instance.PlayStep();
			break;

		case 6:
			m_tutorialObject[1].SetActive(false);
			m_hudObject.SetActive(true);
			m_tutorialStep += 1;
			// Saving this makes the next Awake start in normal mode.
			Singleton<ODBMgr>.Instance.setBool(ODBKeys.FINISH_TUTORIAL, true);
			AudioManager.instance.PlayStep();
			m_isTutorial = false;
			break;
		}
	}

	public void AdjustSpeedDifficulty( )
	{
		// Integer division buckets the best score by 50 before scaling: a best of 149 gives 149/50
		// = 2, so speed is DEFAULT_SPEED + 0.2; any best below 50 adds nothing.
		instance.character.speed = instance.character.DEFAULT_SPEED + m_bestScore / 50 * 0.1f;
	}

	public void OnStartGame()
	{
		// The best score must be loaded before AdjustSpeedDifficulty reads it.
		m_bestScore = Singleton<ODBMgr>.Instance.getInt(ODBKeys.BEST_SCORE);
		AdjustSpeedDifficulty();

		eCurState = GAMESTATE.INGAME;
	    m_pauseButton.SetActive(true);

		m_fader.Fade(0.5f);

		Singleton<DynamicLevelManager>.Instance.SpawnStart();

		if ( m_isTutorial )
			m_hudObject.SetActive(false);
		else
			m_hudObject.SetActive(true);

	}

	private void Start()
	{
		// timeScale is global and survives scene loads, so a pause left at 0 is cleared here.
		Time.timeScale = 1.0f;
		
		revivesLeft = initialRevivesCount;

		m_noScore = true;

        m_messageLabel.UpdateLabel(string.Empty);
		character.ChangeSprite(0);
	}

	// Called when player scores a point. 
	public void AddScore()
	{
		// With no sound manager or with scoring disabled, the tap earns nothing.
		if ( AudioManager.instance == null )
			return;

		if ( m_noScore )
			return;

		m_turnsScore++;

		AudioManager.instance.PlayButtonPress();

		if ( m_label )
			m_label.UpdateLabel( "" + m_turnsScore );
	}

	// Reset the score to zero.
	public void ResetScore()
	{
		m_turnsScore = 0;

		m_level = 0;

		character.ChangeSprite(0);
	}
	

	public void ReviveCharacter()
	{
		// A revive reenables scoring and keeps m_turnsScore, unlike ResetToWaypoint, which zeroes
		// it.
		m_noScore = false;
		bGameOver = false;
		m_playerSprite.SetActive(true);
		
		Reset();
		
		AnimateLevel(false);
		
		character.Play();
		AudioManager.instance.PlayBGM();

		m_pauseButton.SetActive(true);
	}

	private void Update()
	{
	}

	// Called when the player gets a starbox.
	public void AddStarbox()
	{
		m_starboxCurrent++;
	}

	// Called when the player hits a checkpoint.
	public void SetCheckpoint(Vector3 pos)
	{
		// The checkpoint stores the character's direction reversed.
		checkpointManager.SetCheckpoint(pos, character.direction * -1);
	}
	
	// Called when character increases speed due to checkpoint.
	public void AnimateLevel(bool isCheckpoint = true)
	{
		AudioManager.instance.PlayNextLevel();
	}

	// Called on certain circumstances, like checkpoint hit.
	public void IncreaseDifficulty()
	{
		// Extends the track with more chunks before the speed rises.
		Singleton<DynamicLevelManager>.Instance.SpawnNext(5);

		m_level++;
		AnimateLevel();
		character.ChangeSprite(m_level);
		
		// Level 1 adds a full 1 to speed and every later level adds 0.2: from a speed of 5 the
		// steps give 6, 6.2, 6.4 and so on.
		switch (m_level)
		{
			case 1:
				character.ChangeSpeed(character.speed + 1f);
				break;
			
			case 2:
				character.ChangeSpeed(character.speed + 0.2f );
				break;
				
			case 3:
				character.ChangeSpeed(character.speed + 0.2f);
				break;
				
			case 4:
				character.ChangeSpeed(character.speed + 0.2f);
				break;

			default:
				character.ChangeSpeed(character.speed + 0.2f);
			break;
		}
	}
	
	// Called when player wins the level.
	public void GameWinTasks()
	{
		mainUI.SetWinLabel();
		character.GameWinTasks();
		
		if (pursuerManager != null)
			pursuerManager.Stop();
		
		bGameWon = true;
		AudioManager.instance.PlayPass();


		// Save the star ratings
		Level currentLevel = Singleton<LevelManager>.Instance.GetCurrentLevel();
		currentLevel.m_levelFinished = true;
		// With no starboxes registered, 0 >= 0 grants this star.
		if ( m_starboxCurrent >= m_starboxMax )
			currentLevel.m_starboxAchieved = true;
		else
			currentLevel.m_starboxAchieved = false;

		if ( attempts <= DEATH_TARGET_VALUE )
			currentLevel.m_deathsAchieved = true;
		else
			currentLevel.m_deathsAchieved = false;


		Singleton<OGameMgr>.Instance.ShowPopup("SLevelDonePopup", true );
		// m_currentLevel is 1-based and UnlockLevel indexes number-1, so this unlocks the
		// following level. UnlockLevel also saves every level record, which is what stores the
		// flags set above, so they must be set first.
		Singleton<LevelManager>.Instance.UnlockLevel(Singleton<LevelManager>.Instance.m_currentLevel + 1);
	}

	IEnumerator Shake(float magnitude, float duration)
	{
		float elapsed = 0.0f;
		Vector3 originalCamPos = m_gameCamera.transform.position;
		
		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			
			float percentComplete = elapsed / duration;
			// The damper stays 1 for the first 75% of the duration, then falls linearly to 0: at
			// 87.5% it is 1 - (3.5 - 3) = 0.5.
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
			
			// Map noise to [-1, 1]
			float x = Random.value * 2.0f - 1.0f;
			float y = Random.value * 2.0f - 1.0f;
			
			// With magnitude 0.2 and damper 0.5, each offset lies within ±0.1.
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			// Each frame offsets from the saved position, so the jitter does not accumulate; z is
			// kept.
			m_gameCamera.transform.position = new Vector3(originalCamPos.x+x, originalCamPos.y+y, originalCamPos.z);
			
			yield return null;
		}
		
		m_gameCamera.transform.position = originalCamPos;
	}

	// Called when player loses the level or runs out of lives.
	public virtual void GameOverTasks()
	{

		// Shake and GameOverRoutine run as coroutines on this object, so any later
		// StopAllCoroutines in the resets cancels them.
		StartCoroutine(Shake(0.2f,0.5f));
		AudioManager.instance.StopBGM();
		m_noScore = true;
		attempts++;
		character.Kill();

		if (pursuerManager != null)
			pursuerManager.Stop();

		bGameOver = true;

        m_hasResultsShowed = false;

        m_pauseButton.SetActive(false);

		m_playerSprite.SetActive(false);

        instance.character.PlayDeathParticle();

		camCharFollow.Reset(true);
		StartCoroutine(GameOverRoutine());

        instance.character.ParticleBurstStop();
        Beater.instance.ChangeCameraColor(new Color(1f,1f,0.98f));
		m_fader.Fade(1f);
	}

	protected IEnumerator GameOverRoutine()
	{
		// WaitForSeconds uses scaled time, so the decision below waits while timeScale is 0.
		yield return new WaitForSeconds(1.2f);

        Beater.instance.RevertCameraColor();

        // At level 1 or with no points the run ends; otherwise the player may revive and keep the
        // score.
        if ( m_level == 1 || instance.m_turnsScore <= 0 )
            GameOver();
        else
            Singleton<OGameMgr>.Instance.ShowPopup("SRevivePopup", true );
	}

    public void GameOver()
    {
        m_playerSprite.SetActive(false);
		// Waypoints and chunk positions go back to their defaults before the game-over popup
		// opens.
		instance.waypointManager.Reset();
		Singleton<LevelManager>.Instance.GetCurrentLevel().ResetChunks();
		Singleton<OGameMgr>.Instance.ShowPopup("SGameOverPopup", true );
		m_playerSprite.SetActive(true);

    }

	// Reset level to spawn.
	public void ResetToWaypoint()
	{
		// Cancels a pending GameOverRoutine so no popup appears after the reset.
		StopAllCoroutines();
		
		m_noScore = true;
		
		bGamePaused = false;
		Time.timeScale = 1.0f;
		
		bGameOver = false;
		
		character.Reset();
		
		if ( pursuerManager != null )
			pursuerManager.Reset();

		camCharFollow.Reset(false);
		
		bGameWon = false;

		ResetScore();
		
		AudioManager.instance.PlayBGM();
        m_messageLabel.UpdateLabel(string.Empty);

		character.gameObject.transform.localScale = new Vector3(1,1,1);

		m_turnsScore = 0;
		m_label.UpdateLabel( "" + m_turnsScore );

		m_fader.Fade(1f);
	}

	// Reset level to checkpoint.
	public void ResetToCheckpoint()
	{		
		StopAllCoroutines();
		
		bGamePaused = false;
		Time.timeScale = 1.0f;
		
		// Unlike Reset, this returns the character to its last checkpoint and keeps score,
		// attempts and reviveCount.
		electrocuteBlackout.SetActive(false);
		bGameOver = false;
		
		character.ResetToCheckpoint();
		
		if (pursuerManager != null)
			pursuerManager.Reset();

		camCharFollow.Reset(false);

		if( wallManager.gameObject.activeSelf )
			wallManager.Reset();

		bGameWon = false;
	}
	
	public void ResetOnDeath()
	{
		Reset();

		// Starboxes collected during the failed life reappear and the count restarts, so the
		// starbox star needs all of them in one life.
		foreach( StarboxMarker m in m_starboxList )
		{
			m.gameObject.SetActive(true);
		}

		m_starboxCurrent = 0;
	}

	public void ResetOnWin()
	{
		// Clearing attempts restarts the deaths count that GameWinTasks checks; revives return to
		// their starting number.
		attempts = 0;
		instance.waypointManager.Reset();
		instance.revivesLeft = initialRevivesCount;
		Reset();
	}

	public void TogglePause()
	{
		// Any timeScale below 1 counts as paused; at 0, Time.deltaTime and scaled waits stop.
		if( Time.timeScale < 1f )
		{
			bGamePaused = false;
			Time.timeScale = 1f;
		} else 
		{
			bGamePaused = true;
			Time.timeScale = 0f;
		}
	}

	protected virtual void Reset()
	{
		// Shared by the revive, death and win paths. wallManager is reset only when it is assigned
		// and active.
		StopAllCoroutines();
		
		bGamePaused = false;
		Time.timeScale = 1.0f;
		
		reviveCount = 0;
		bGameOver = false;
		
		character.Reset();
		if ( pursuerManager != null )
			pursuerManager.Reset();
		if ( wallManager != null && wallManager.gameObject.activeSelf )
			wallManager.Reset();
		camCharFollow.Reset(false);

		bGameWon = false;
	}
}
