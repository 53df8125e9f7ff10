/*
 * Covers stage progression: which stages are locked, the stage-select scroll and popups, the
 * in-game controls, the win and death popups, star ratings saved across a restart, level building
 * from chunks, and random level designs. Button names and m_currentLevel count stages from 1,
 * while LevelManager.GetLevel counts from 0, so Btn_Stage_2 plays m_currentLevel 2, whose data is
 * GetLevel(1). Die kills the character on the left wall and returns the screen print once the
 * death sequence has played out.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageTests
{
	static LevelManager Levels { get { return Singleton<LevelManager>.Instance; } }

	/// <summary>
	/// Local y of the stage list's scroll layer. The tests check it to see where the list has
	/// scrolled.
	/// </summary>
	static float LayerY() { return GameObject.Find("StageSelectScene/ScrollLayer").transform.localPosition.y; }

	static string Die()
	{
		GamePlayer.Do("touch WallLeft");
		// The 1.3 s wait is long enough in these tests for the game-over or revive popup to be up.
		return GamePlayer.Do("wait 1.3");
	}

	[Fact]
	public void StageDataKeepsLocksAndStarsAcrossARestart()
	{
		Fresh.Start();
		GamePlayer.Boot("StageSelectScene");
		// Each level's design is the ordered list of chunk names it is built from.
		Assert.Equal(new[] { "W03", "N02", "F04" }, Levels.GetLevel(0).m_levelDesign);
		Assert.Equal(new[] { "F02", "N07", "F10" }, Levels.GetLevel(4).m_levelDesign);
		Assert.False(Levels.GetLevel(0).m_levelLocked);
		Assert.True(Levels.GetLevel(1).m_levelLocked);
		GamePlayer.Do("press Btn_Stage_1");
		GamePlayer.Do("press Btn_Play");
		// Collecting the Starbox and then winning stage 1 earns its stars and unlocks stage 2.
		GamePlayer.Do("touch Starbox");
		GamePlayer.Do("press Btn_Win");

		Fresh.Restart();
		string screen = GamePlayer.Boot("StageSelectScene");
		// After the restart, stage 2 is listed with empty stars and stage 3 is not listed.
		// GetLevel(0) keeps its 3 stars and GetLevel(2), stage 3, stays locked.
		Assert.Contains("label Number: 2\nlabel Star1: -", screen);
		Assert.DoesNotContain("label Number: 3", screen);
		Assert.Equal(3, Levels.GetLevel(0).GetStarRating());
		Assert.True(Levels.GetLevel(2).m_levelLocked);
		GamePlayer.Do("press Btn_Stage_2");
		Assert.Contains("scene: GameScene", GamePlayer.Do("press Btn_Play"));
		Assert.Equal(2, Levels.m_currentLevel);
	}

	[Fact]
	public void StageSelectOpensAnOpenStageAndPlaysIt()
	{
		Fresh.Start();
		string screen = GamePlayer.Boot("StageSelectScene");
		Assert.Contains("label Number: 1\nlabel Star1: -\nlabel Star2: -\nlabel Star3: -\n", screen);
		Assert.DoesNotContain("label Number: 2", screen);
		// The list starts with the layer at 6. A drag from stage 1 to stage 2 moves it to 9, and
		// the tap that ends the drag opens nothing.
		Assert.Equal(6f, LayerY());
		// A locked stage ignores the tap; a tap that ends a scroll counts for nothing.
		Assert.Contains("popup: none", GamePlayer.Do("press Btn_Stage_2"));
		Assert.Contains("popup: none", GamePlayer.Do("drag Btn_Stage_1 Btn_Stage_2"));
		Assert.Equal(9f, LayerY(), 3);

		screen = GamePlayer.Do("press Btn_Stage_1");
		Assert.Contains("popup: StagePopup", screen);
		Assert.Contains("label StageStar1: -", screen);
		Assert.Contains("label StageLevel: STAGE 1", screen);
		Assert.Contains("popup: none", GamePlayer.Do("press Btn_Back"));
		Assert.Contains("popup: SettingsPopup", GamePlayer.Do("press Btn_Settings"));
		Assert.Contains("popup: none", GamePlayer.Do("press ButtonBack"));
		GamePlayer.Do("press Btn_Stage_1");
		screen = GamePlayer.Do("press Btn_Play");
		// The loading popup shows up during the switch to GameScene.
		Assert.Contains("popup seen: LoadingPopup", screen);
		Assert.Contains("scene: GameScene", screen);
		Assert.Equal(1, Levels.m_currentLevel);

		// Back from the scene pops to the one that pushed it.
		GamePlayer.Boot("HomeScene");
		Assert.Contains("scene: StageSelectScene", GamePlayer.Do("press Btn_HomePlay"));
		Assert.Contains("scene: HomeScene", GamePlayer.Do("press Btn_Back"));
	}

	[Fact]
	public void StageGameLabelsFollowTheButtons()
	{
		Fresh.Start();
		// The tutorial flag is set first so GameScene starts straight into play.
		Singleton<ODBMgr>.Instance.setBool(ODBKeys.FINISH_TUTORIAL, true);
		string screen = GamePlayer.Boot("GameScene");
		Assert.Contains("label DeathsLabel: DEATHS 0\nlabel WaypointsLeft: 5\nlabel SpeedLabel: Speed 2\n", screen);
		Character ch = GameManager.instance.character;
		int dir = ch.direction;
		GamePlayer.Do("press Btn_ChangeDir");
		Assert.Equal(-dir, ch.direction);
		// A finger held for a while turns once.
		GamePlayer.Do("finger 0.25");
		Assert.Equal(dir, ch.direction);
		// Each press changes speed by 0.1, so one increase and one decrease bring it back to 2.
		Assert.Contains("Speed 2.1", GamePlayer.Do("press ButtonIncrease"));
		GamePlayer.Do("press ButtonDecrease");
		Assert.Equal(2f, ch.speed, 3);

		Transform markers = GameObject.Find("SGameScene/WaypointMarkers").transform;
		// Setting a waypoint uses one of the five and shows its marker. Deleting it gives the
		// waypoint back and hides the marker again.
		Assert.Contains("label WaypointsLeft: 4", GamePlayer.Do("press Btn_SetWaypoint"));
		Assert.True(markers.GetChild(0).gameObject.activeSelf);
		Assert.Contains("label WaypointsLeft: 5", GamePlayer.Do("press Btn_DelWaypoint"));
		Assert.False(markers.GetChild(0).gameObject.activeSelf);

		GamePlayer.Do("press PauseBtn");
		// PauseBtn toggles Time.timeScale between 0 and 1. The settings popup also pauses the
		// game, and its back button resumes it.
		Assert.Equal(0f, Time.timeScale);
		GamePlayer.Do("press PauseBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("popup: SettingsPopup", GamePlayer.Do("press Btn_Settings"));
		Assert.True(GameManager.instance.bGamePaused);
		GamePlayer.Do("press ButtonBack");
		Assert.Equal(1f, Time.timeScale);

		// A retry clears the waypoints and gives them back.
		GamePlayer.Do("press Btn_SetWaypoint");
		GamePlayer.Do("press Btn_Win");
		Assert.Contains("label WaypointsLeft: 5", GamePlayer.Do("press Btn_Retry"));
	}

	[Fact]
	public void WinningShowsTheStarsAndOpensTheNextStage()
	{
		Fresh.Start();
		GamePlayer.Boot("StageSelectScene");
		GamePlayer.Do("press Btn_Stage_1");
		GamePlayer.Do("press Btn_Play");
		Die();
		GamePlayer.Do("press Btn_BackStart");
		GamePlayer.Do("touch Starbox");
		string screen = GamePlayer.Do("press Btn_Win");
		Assert.Contains("popup: SLevelDonePopup", screen);
		// One death is written in the singular.
		Assert.Contains("label WinLabel: 1 death\n", screen);
		// A single death still earns all three stars, because this run also collected the Starbox.
		Assert.Contains("label LevelStar1: *\nlabel LevelStar2: *\nlabel LevelStar3: *", screen);
		Assert.False(Levels.GetLevel(1).m_levelLocked);
		// The result is saved under LEVEL_INFO followed by the zero-based level index.
		Assert.Equal("0,1,1,1,0", PlayerPrefs.GetString(ODBKeys.LEVEL_INFO + 0));

		screen = GamePlayer.Do("press Btn_Retry");
		Assert.Contains("popup: none", screen);
		// Retry closes the popup and resets the death count to 0.
		Assert.Contains("DEATHS 0", screen);
		GamePlayer.Do("press Btn_Win");
		screen = GamePlayer.Do("press Btn_NextLevel");
		Assert.Contains("scene: GameScene\npopup: none", screen);
		Assert.Equal(2, Levels.m_currentLevel);
		GamePlayer.Do("press Btn_Win");
		// After winning stage 2, stage select lists stage 3 as open and scrolls the layer to 0.
		Assert.Contains("label Number: 3", GamePlayer.Do("press Btn_StageSelect"));
		Assert.Equal(0f, LayerY());
	}

	[Fact]
	public void DeathPopupRevivesOnlyWithACheckpoint()
	{
		Fresh.Start();
		GamePlayer.Boot("GameScene");
		Vector3 start = GameManager.instance.character.startingPos;
		GamePlayer.Do("touch Starbox");
		string screen = Die();
		Assert.Contains("popup: SGameOverPopup", screen);
		// The count includes this death. The Starbox touched before it is given back on BackStart.
		Assert.Contains("label DeathCount: Deaths : 1", screen);
		Assert.Equal(-2.6f, GameObject.Find("Progress").transform.position.x, 3);
		// No checkpoint: the revive button ignores the tap.
		Assert.Contains("popup: SGameOverPopup", GamePlayer.Do("press Btn_Revive"));
		Assert.Contains("popup: none", GamePlayer.Do("press Btn_BackStart"));
		// BackStart puts the character back at its starting position but keeps the death count.
		Assert.Equal(start, GameManager.instance.character.transform.position);
		Assert.Contains("label DeathsLabel: DEATHS 1", GamePlayer.Print());
		Assert.True(GameObject.Find("Starbox").activeSelf);

		// A checkpoint (SetCheckpoint has no caller in the game) enables the revive.
		GameManager.instance.SetCheckpoint(Vector3.zero);
		Die();
		Assert.Contains("popup: none", GamePlayer.Do("press Btn_Revive"));
		// A revive clears bGameOver and closes the popup.
		Assert.False(GameManager.instance.bGameOver);
		Die();
		Assert.Contains("scene: StageSelectScene", GamePlayer.Do("press Btn_StageSelect"));
	}

	[Fact]
	public void InstantiateLevelStacksTheChunksAndADeathPutsThemBack()
	{
		Fresh.Start();
		string screen = GamePlayer.Boot("StageLevel");
		// Chunk i is placed at y 5 + 10i, so the three chunks sit at 5, 15 and 25. Two StartEnd
		// clones are added, one below and one above the chunks.
		Assert.Contains("label LevelBuild: level 1: 0_W03 y 5 1_N02 y 15 2_F04 y 25 StartEnd(Clone) y -3.37 StartEnd(Clone) y 31.73; checkpoints 2; camera top 14.03; start y -4", screen);
		Assert.Equal(-4f, GameManager.instance.character.transform.position.y);
		Assert.Same(GameObject.Find("2_F04/EndObjects/EndMarker").transform, GameManager.instance.endMarker);
		Transform chunk = GameObject.Find("1_N02").transform;
		// The chunk is moved to y 40, and a death must put it back at its built y of 15.
		chunk.localPosition = new Vector3(0f, 40f, 1f);
		Die();
		Assert.Equal(15f, chunk.localPosition.y);
	}

	[Fact]
	public void StarsNeedAtMostTenDeathsAndEveryStarbox()
	{
		Fresh.Start();
		GamePlayer.Boot("GameScene");
		// With 10 deaths and no Starbox, the deaths star is earned but not the Starbox star, which
		// makes two stars.
		GameManager.instance.attempts = 10;
		string screen = GamePlayer.Do("press Btn_Win");
		Assert.Contains("label WinLabel: 10 deaths", screen);
		Assert.Contains("label LevelStar2: *", screen);
		Assert.DoesNotContain("LevelStar3", screen);
		Assert.True(Levels.GetLevel(0).m_deathsAchieved);
		Assert.False(Levels.GetLevel(0).m_starboxAchieved);

		GamePlayer.Do("press Btn_Retry");
		// At 11 deaths the deaths star is lost even though the Starbox is collected, so ten is the
		// most deaths that still earns it.
		GameManager.instance.attempts = 11;
		GamePlayer.Do("touch Starbox");
		Assert.DoesNotContain("LevelStar3", GamePlayer.Do("press Btn_Win"));
		Assert.False(Levels.GetLevel(0).m_deathsAchieved);
		Assert.True(Levels.GetLevel(0).m_starboxAchieved);
	}

	[Fact]
	public void WinningTheLastStageKeepsItsStars()
	{
		Fresh.Start();
		GamePlayer.Boot("GameScene");
		// Stage 5 is the last one, and its data is GetLevel(4).
		Levels.m_currentLevel = 5;
		GamePlayer.Do("touch Starbox");
		GamePlayer.Do("press Btn_Win");
		Fresh.Restart();
		Assert.Equal(3, Levels.GetLevel(4).GetStarRating());

		// Next on the last stage stays on it.
		GamePlayer.Boot("GameScene");
		Levels.m_currentLevel = 5;
		GamePlayer.Do("press Btn_Win");
		// Next on the last stage keeps m_currentLevel at 5, and the same stage can be won again.
		GamePlayer.Do("press Btn_NextLevel");
		Assert.Equal(5, Levels.m_currentLevel);
		Assert.Contains("popup: SLevelDonePopup", GamePlayer.Do("press Btn_Win"));
	}

	[Fact]
	public void RandomizeLevelPutsACheckpointEveryIntervalAndDrawsFromTheZoneBand()
	{
		Fresh.Start();
		List<string> valid = new List<string>();
		for (int i = 0; i < 10; i++) valid.Add("C" + i);
		// For each group of four chunks, the range of indices into valid it may draw from: group 0
		// takes 0–1, group 1 takes 2–3, group 2 takes 3–5.
		int[][] bands = { new[] { 0, 1 }, new[] { 2, 3 }, new[] { 3, 5 } };
		// The design is random, so it is drawn 20 times to catch a chunk drawn from outside its
		// range.
		for (int run = 0; run < 20; run++)
		{
			// Builds a 12-chunk design for level 0 with a checkpoint every 4 chunks, drawn from
			// valid.
			Levels.RandomizeLevel(0, 12, 4, valid);
			string[] design = Levels.GetLevel(0).m_levelDesign;
			Assert.Equal(12, design.Length);
			for (int i = 0; i < 12; i++)
			{
				// Positions 0, 4 and 8 are always the checkpoint chunk N01. For example, position
				// 6 falls in group 6 / 4 = 1, so its index must be 2 or 3.
				if (i % 4 == 0) { Assert.Equal("N01", design[i]); continue; }
				int index = valid.IndexOf(design[i]);
				Assert.InRange(index, bands[i / 4][0], bands[i / 4][1]);
			}
		}
	}
}
