/*
 * Drives the game end to end: GamePlayer boots a scene, then text commands such as press, touch
 * and wait run, and each returns the screen text the asserts search. The asserts also check the
 * game's singletons and saved values. Play and Die build on each other to set up a later launch
 * and then a finished run, so every test begins with Fresh.Start or one of these helpers. Timed
 * events are pinned down by asserting the screen before and after a short extra wait.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class MainGameTests
{
	/// <summary>
	/// Counts the active chunks under the first child of the wall root, or only those named id when
	/// one is given. Inactive chunks are skipped, so the count can be lower than that parent's
	/// childCount.
	/// </summary>
	static int ActiveChunks(string id = null)
	{
		int count = 0;
		foreach (Transform chunk in GameManager.instance.wallRoot.transform.GetChild(0))
			if (chunk.gameObject.activeSelf && (id == null || chunk.name == id)) count++;
		return count;
	}

	/// <summary>
	/// A first launch from the home scene: the remote config arrives, Play leads to the game scene
	/// under the splash popup with starting values, and the character does not move before the run
	/// starts.
	/// </summary>
	[Fact]
	public void LaunchLoadsTheGameUnderTheHomePopup()
	{
		Fresh.Start();
		Assert.Contains("scene: SHome", GamePlayer.Boot("SHome"));
		// The remote config task queued at start brings the served config.
		Stopwatch clock = Stopwatch.StartNew();
		// The loop stops on the served value or after 10 s of real time, issuing a 0.1 s wait on
		// each pass, so a missing value fails the assert below instead of hanging the test.
		while (Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO") != Fresh.SERVED_REWARDS_VIDEO && clock.ElapsedMilliseconds < 10000)
			GamePlayer.Do("wait 0.1");
		Assert.Equal(Fresh.SERVED_REWARDS_VIDEO, Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO"));

		string screen = GamePlayer.Do("press Btn_HomePlay");
		Assert.Contains("scene: SGameScene", screen);
		Assert.Contains("popup seen: SLoading", screen);
		Assert.Contains("popup: SplashScene", screen);
		Assert.Equal(OGameConfig.START_REVIVES, Singleton<ODBMgr>.Instance.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Equal(0, Singleton<ODBMgr>.Instance.getInt(ODBKeys.BEST_SCORE));
		// A first launch: the tutorial chunk, the root chunk and five more stand in the pool's parent.
		Assert.Equal(7, ActiveChunks());
		Assert.True(GameObject.Find("SGameScene/WallRoot/GENERATED_LEVEL").transform.childCount > 7);

		Vector3 start = GameManager.instance.character.transform.position;
		GamePlayer.Do("wait 1");
		// Assert.Equal compares with Vector3.Equals, which is exact, not with the approximate ==,
		// so any drift at all fails.
		Assert.Equal(start, GameManager.instance.character.transform.position);
	}
	static GameManager Gm { get { return GameManager.instance; } }
	static ODBMgr Db { get { return Singleton<ODBMgr>.Instance; } }

	// A later launch (home seeded, tutorial done) with that best score, and the run started.
	static string Play(int best = 0)
	{
		Fresh.Start();
		// Written before Boot so that the boot reads them, as the strings "True" and the score's
		// digits.
		PlayerPrefs.SetString(ODBKeys.IS_APP_FIRST_OPEN, "True");
		PlayerPrefs.SetString(ODBKeys.FINISH_TUTORIAL, "True");
		PlayerPrefs.SetString(ODBKeys.BEST_SCORE, best.ToString());
		GamePlayer.Boot("SGameScene");
		return GamePlayer.Do("press Btn_OK");
	}

	// Scoring on, end triggers passed, turns made, then a wall and the 1.2 s that follow.
	static string Die(int triggers, int turns, int best = 0)
	{
		Play(best);
		// Touching NoScoreMarker first turns scoring on, so every turn after it counts; with turns
		// 3 the score is 3, as the game over tests expect.
		GamePlayer.Do("touch NoScoreMarker");
		for (int i = 0; i < triggers; i++) GamePlayer.Do("touch EndTrigger");
		for (int i = 0; i < turns; i++) GamePlayer.Do("press Btn_ChangeDir");
		GamePlayer.Do("touch WallLeft");
		// 1.2 s is past the window, between 1.1 and 1.2 s, in which WallKillsThenRevivePopupOpens
		// sees the revive popup open, so the returned screen shows whichever popup follows this
		// death.
		return GamePlayer.Do("wait 1.2");
	}

	/// <summary>
	/// A first boot of the game scene opens the splash popup with first-open, music and effects on
	/// and 20 revives. Its buttons switch music off and open About and Debug, each closed by OK,
	/// and the next launch applies what was saved.
	/// </summary>
	[Fact]
	public void HomePopupSeedsSavesTogglesAndStartsTheRun()
	{
		Fresh.Start();
		Assert.Contains("popup: SplashScene", GamePlayer.Boot("SGameScene"));
		Assert.True(Db.getBool(ODBKeys.IS_APP_FIRST_OPEN) && Db.getBool(ODBKeys.MUSIC_ON) && AudioManager.instance.m_SFXOn);
		Assert.Equal(20, Db.getInt(ODBKeys.REVIVE_COUNT));
		GamePlayer.Do("press Btn_Music");
		Assert.False(Db.getBool(ODBKeys.MUSIC_ON));
		Assert.Contains("popup: SAboutPopup", GamePlayer.Do("press Btn_About"));
		Assert.Contains("popup: SplashScene", GamePlayer.Do("press Btn_OK"));
		Assert.Contains("popup: SDebugPopup", GamePlayer.Do("press Btn_Debug"));
		Assert.Contains("popup: SplashScene", GamePlayer.Do("press Btn_OK"));

		// The next launch applies the saved switch; the best score sets the speed.
		Fresh.Restart();
		// Set before Boot so the launch reads a best score of 100; the speed assert below expects
		// it to add 0.2 to DEFAULT_SPEED.
		PlayerPrefs.SetString(ODBKeys.BEST_SCORE, "100");
		GamePlayer.Boot("SGameScene");
		Assert.False(AudioManager.instance.m_MusicOn);
		Assert.True(AudioManager.instance.m_SFXOn);
		// On 45-degree tiles the run starts along them.
		Gm.character.bThirtyAngle = false;
		string screen = GamePlayer.Do("press Btn_OK");
		Assert.Contains("popup: none", screen);
		Assert.Contains("label Score: 0", screen);
		Assert.Equal(Gm.character.DEFAULT_SPEED + 0.2f, Gm.character.speed, 3);
		Vector2 velocity = Gm.character.GetComponent<Rigidbody2D>().velocity;
		// 0.44721 is 1/√5, so the y part of the velocity is half the x part in size, as in a
		// direction of (2, 1).
		Assert.Equal(0.44721f, velocity.y / velocity.magnitude, 3);
	}

	/// <summary>
	/// The first turn, made before NoScoreMarker, turns right without scoring; after the marker
	/// each turn scores. One EndTrigger then shows LEVEL 3, activates five more chunks, adds 1 to
	/// the speed, sets the Char1 sprite and places the first waypoint marker on the trigger's
	/// SpawnPoint.
	/// </summary>
	[Fact]
	public void TurnsScoreOnceAllowedAndEndTriggersRaiseTheLevel()
	{
		Play();
		GamePlayer.Do("press Btn_ChangeDir");
		// Direction 1 goes with a positive x velocity; in the tutorial the first turn gives -1
		// instead.
		Assert.Equal(1, Gm.character.direction);
		Assert.True(Gm.character.GetComponent<Rigidbody2D>().velocity.x > 0f);
		Assert.Equal(0, Gm.m_turnsScore);
		GamePlayer.Do("touch NoScoreMarker");
		Assert.Contains("label Score: 1", GamePlayer.Do("press Btn_ChangeDir"));

		int chunks = ActiveChunks();
		float speed = Gm.character.speed;
		Assert.Contains("label LevelText: LEVEL 3", GamePlayer.Do("touch EndTrigger"));
		Assert.Equal(chunks + 5, ActiveChunks());
		Assert.Equal(speed + 1f, Gm.character.speed, 3);
		Assert.Equal("Char1", Gm.character.sprite.sprite.name);
		Transform spawn = GameObject.Find("EndTrigger").transform.Find("SpawnPoint");
		// Exact equality through Assert.Equal: the marker must sit on the spawn point itself, not
		// just near it.
		Assert.Equal(spawn.position, Gm.waypointManager.waypointMarkerRoot.transform.GetChild(0).position);
	}

	/// <summary>
	/// With nothing seeded the run opens in the tutorial, which keeps two R02 chunks active instead
	/// of one. Each tutorial trigger freezes time and shows its panel with the score hidden, and
	/// the next tap closes it and restores time. Closing the second panel shows the score and saves
	/// FINISH_TUTORIAL, which the restart below reads.
	/// </summary>
	[Fact]
	public void TutorialStepsThroughItsPanelsOnceAndIsSaved()
	{
		Fresh.Start();
		GamePlayer.Boot("SGameScene");
		GamePlayer.Do("press Btn_OK");
		Assert.Equal(2, ActiveChunks("R02"));
		GamePlayer.Do("press Btn_ChangeDir");
		Assert.Equal(1, Gm.m_tutorialStep);
		Assert.Equal(-1, Gm.character.direction);

		string screen = GamePlayer.Do("touch Tutorial1");
		Assert.Contains("label TutorialText1: TUTORIAL 1", screen);
		Assert.DoesNotContain("label Score", screen);
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("TutorialText1", GamePlayer.Do("press Btn_ChangeDir"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("label TutorialText2: TUTORIAL 2", GamePlayer.Do("touch Tutorial2"));
		Assert.Equal(0f, Time.timeScale);
		screen = GamePlayer.Do("press Btn_ChangeDir");
		Assert.DoesNotContain("TutorialText2", screen);
		Assert.Contains("label Score: 0", screen);
		Assert.True(Db.getBool(ODBKeys.FINISH_TUTORIAL));

		Fresh.Restart();
		GamePlayer.Boot("SGameScene");
		Assert.False(Gm.m_isTutorial);
		Assert.Equal(1, ActiveChunks("R02"));
	}

	/// <summary>
	/// After a scored turn, touching the wall plays an impact clip, hides the player and the pause
	/// button, sets the camera background's blue to 0.98 and makes the fader opaque. The revive
	/// popup appears after more than 1.1 s and by 1.2 s.
	/// </summary>
	[Fact]
	public void WallKillsThenRevivePopupOpens()
	{
		Play();
		GamePlayer.Do("touch NoScoreMarker");
		GamePlayer.Do("press Btn_ChangeDir");
		GamePlayer.Do("touch WallLeft");
		Assert.StartsWith("impact", Singleton<OAudioMgr>.Instance.GetComponent<AudioSource>().lastClipPlayed.name);
		Assert.False(Gm.m_playerSprite.activeSelf || Gm.m_pauseButton.activeSelf);
		Assert.Equal(0.98f, Camera.main.backgroundColor.b, 3);
		Assert.Equal(1f, Gm.m_fader.GetComponent<SpriteRenderer>().color.a);
		// A tap after death changes nothing.
		GamePlayer.Do("press Btn_ChangeDir");
		// Still 1 point and still direction 1: the tap after death was neither counted nor turned.
		Assert.Equal(1, Gm.m_turnsScore);
		Assert.Equal(1, Gm.character.direction);
		Assert.Contains("popup: none", GamePlayer.Do("wait 1.1"));
		Assert.Contains("popup: SRevivePopup", GamePlayer.Do("wait 0.1"));
	}

	/// <summary>
	/// Die(0, 0) and Die(1, 2) end in game over; only Die(2, 1), with two end triggers and one
	/// scored turn, offers a revive.
	/// </summary>
	[Fact]
	public void RevivePopupOnlyAfterAScoredTurnAndNotAtLevelOne()
	{
		Assert.Contains("popup: SGameOverPopup", Die(0, 0));
		Assert.Contains("popup: SGameOverPopup", Die(1, 2));
		Assert.Contains("popup: SRevivePopup", Die(2, 1));
	}

	/// <summary>
	/// Two end triggers with turns between them, then a death. The revive popup shows 20 revives,
	/// and Btn_Currency spends one, keeps the score of 2 and puts the character back within 0.5 of
	/// the waypoint taken before the final turn.
	/// </summary>
	[Fact]
	public void ReviveSpendsOneAndResumesFromTheLastWaypoint()
	{
		Play();
		GamePlayer.Do("touch EndTrigger");
		GamePlayer.Do("press Btn_ChangeDir");
		GamePlayer.Do("press Btn_ChangeDir");
		GamePlayer.Do("touch EndTrigger");
		// Read before the last turn and the death, so this is the waypoint the revive must return
		// to.
		Vector3 waypoint = Gm.waypointManager.GetLastWaypoint().pos;
		GamePlayer.Do("press Btn_ChangeDir");
		GamePlayer.Do("touch WallLeft");
		string screen = GamePlayer.Do("wait 1.2");
		Assert.Contains("label ReviveText: REVIVE", screen);
		Assert.Contains("label ReviveCount: 20", screen);

		screen = GamePlayer.Do("press Btn_Currency");
		Assert.Contains("popup: none", screen);
		Assert.Contains("label Score: 2", screen);
		Assert.Equal(19, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.InRange(Vector3.Distance(waypoint, Gm.character.transform.position), 0f, 0.5f);

		// With none left the button opens rewards; 2.8 s without a choice end the run.
		Db.setInt(ODBKeys.REVIVE_COUNT, 0);
		// The run resumed after the revive, so the wall is touched directly, without Play or Die.
		GamePlayer.Do("touch WallLeft");
		Assert.Contains("label ReviveText: GET MORE REVIVES", GamePlayer.Do("wait 1.2"));
		Assert.Contains("popup: SRewardsPopup", GamePlayer.Do("press Btn_Currency"));
		Assert.Equal(0, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Contains("popup: SRevivePopup", GamePlayer.Do("press Btn_Back"));
		Assert.Contains("popup: SRevivePopup", GamePlayer.Do("wait 2.7"));
		Assert.Contains("popup: SGameOverPopup", GamePlayer.Do("wait 0.1"));
	}

	/// <summary>
	/// Skipping the game over after three scored turns saves 3 as the best, sends a beat-score
	/// event and then a score event, and shows the rating stars. Five stars save DID_RATE_US and
	/// thank the player briefly; OK then goes home, and OK again starts a new run at score 0.
	/// </summary>
	[Fact]
	public void GameOverSavesTheBestRatesAndGoesHome()
	{
		Die(0, 3);
		// Cleared just before Skip, so the asserted events are only the ones Skip sends, in that
		// order.
		GoogleAnalytics.Events.Clear();
		string screen = GamePlayer.Do("press Btn_Skip");
		Assert.Contains("label BestLabel: BEST : 3", screen);
		Assert.Equal(3, Db.getInt(ODBKeys.BEST_SCORE));
		Assert.Equal(new[] { "Progress/Beat Score/3/3", "Progress/Score/3/3" }, GoogleAnalytics.Events);
		Assert.Contains("label ScoreCount: 3", GamePlayer.Do("wait 0.2"));
		Assert.Equal(6, ActiveChunks());

		Assert.Contains("label ThankYou: THANK YOU", GamePlayer.Do("press Star5"));
		Assert.True(Db.getBool(ODBKeys.DID_RATE_US));
		Assert.DoesNotContain("ThankYou", GamePlayer.Do("wait 0.5"));
		Assert.Contains("popup: SHomePopup", GamePlayer.Do("press Btn_OK"));
		Assert.Contains("label Score: 0", GamePlayer.Do("press Btn_OK"));

		// The next run plays and ends; the second game over shows the interstitial, without the rating prompt.
		string log = Fresh.Logged(() => { GamePlayer.Do("touch WallLeft"); screen = GamePlayer.Do("wait 1.2"); });
		Assert.Contains("popup: SGameOverPopup", screen);
		Assert.Contains("showing interstitial", log);
		Assert.DoesNotContain("Star5", screen);
		// On this second game over, after the first one's rating was saved, the rate-us root stays
		// inactive.
		Assert.False(GameObject.FindObjectOfType<SGameOverPopup>().m_rateUsRoot.activeSelf);
	}

	/// <summary>
	/// With a best of 2 seeded and a score of 2 the best is not beaten: only the score event is
	/// sent, and the saved best stays the same.
	/// </summary>
	[Fact]
	public void BestScoreIsKeptWhenNotBeaten()
	{
		Die(0, 2, 2);
		GoogleAnalytics.Events.Clear();
		Assert.Contains("label BestLabel: BEST : 2", GamePlayer.Do("press Btn_Skip"));
		Assert.Equal(new[] { "Progress/Score/2/2" }, GoogleAnalytics.Events);
		// The best score is kept as a string in PlayerPrefs, the same form Play seeds it in, so
		// GetString reads it back.
		Assert.Equal("2", PlayerPrefs.GetString(ODBKeys.BEST_SCORE));
	}
}
