using System;
using UnityEngine;
using Xunit;

// The components in scenes of their own (and in the game scenes), driven through the player.
public class ComponentTests
{
	static int Active(Transform root)
	{
		int n = 0;
		foreach (Transform t in root) if (t.gameObject.activeSelf) n++;
		return n;
	}

	[Fact]
	public void EndlessSegmentsAndWallsRollAheadUntilAWallTouchAndResetRebuildsThem()
	{
		Fresh.Start();
		string screen = GamePlayer.Boot("EndlessGameManager");
		Assert.Contains("label StepsLabel: 0", screen);
		Assert.Contains("label WallsReadout: 00@3.2 01@9.6 02@16", screen);
		Assert.Same(GameObject.Find("GameManager").GetComponent<EndlessGameManager>(), GameManager.instance);
		// Six segments deployed from the pool, the oldest back in it; three walls alive higher up.
		screen = GamePlayer.Do("wait 22");
		Assert.Contains("label WallsReadout: 03@22.4 04@28.8 05@35.2", screen);
		Transform segments = GameObject.Find("Segments").transform;
		Assert.Equal(6, segments.childCount);
		Assert.Equal(5, Active(segments));

		screen = GamePlayer.Do("touch WallLeft");
		Assert.Contains("popup: GameOverScene", screen);
		Assert.NotNull(GameObject.Find("ElectrocuteBlackout"));
		Assert.Contains(Singleton<OAudioMgr>.Instance.gameObject.GetComponentsInChildren<AudioSource>(), s => s.lastClipPlayed != null && s.lastClipPlayed.name == "electrocute");
		// The popup stays; with no checkpoint its revive button ignores the tap.
		Assert.Contains("popup: GameOverScene", GamePlayer.Do("wait 3"));
		Assert.Contains("popup: GameOverScene", GamePlayer.Do("press Btn_Revive"));

		screen = GamePlayer.Do("press Btn_BackStart");
		Assert.Contains("popup: none", screen);
		Assert.Contains("label WallsReadout: 00@3.2 01@9.6 02@16", screen);
		Assert.Null(GameObject.Find("ElectrocuteBlackout"));
		Assert.Equal(new Vector3(0f, 2f, 0f), GameManager.instance.character.transform.position);
		GamePlayer.Do("wait 0.1");
		Assert.Equal(4, Active(segments));
	}

	[Fact]
	public void StageWallsAndPursuersFollowTheRunnerAndComeBackFromTheWaypoint()
	{
		Fresh.Start();
		Singleton<ODBMgr>.Instance.setBool(ODBKeys.FINISH_TUTORIAL, true);
		// The pursuers start below the runner, one each side, heading for its column.
		string screen = GamePlayer.Boot("WallManager");
		Assert.Contains("label PursuersReadout: -0.9,1.5 right 0.9,1.5 left", screen);
		Assert.Contains("label WallsReadout: Wall0(Clone)@3.2 Wall1(Clone)@9.6 Wall2(Clone)@16", screen);

		// Two end triggers allow scoring past level 1; a turn, a waypoint, and the pursuers take the turn where the runner did.
		GamePlayer.Do("touch EndTrigger");
		GamePlayer.Do("touch EndTrigger");
		Assert.Contains("label PursuersReadout: -0.9,2.5 left -0.9,2.5 left", GamePlayer.Do("wait 1"));
		GamePlayer.Do("press Btn_ChangeDir");
		GamePlayer.Do("wait 1");
		screen = GamePlayer.Do("press Btn_SetWaypoint");
		Assert.Contains("label WaypointsLeft: 2", screen);
		Assert.Contains("label PursuersReadout: -2.8,3.6 left -2.8,3.6 left", screen);
		Assert.Contains("label PursuersReadout: -1.3,4.6 right -1.3,4.6 right", GamePlayer.Do("wait 1"));
		Assert.Contains("label WallsReadout: Wall2(Clone)@16 Wall0(Clone)@22.4 Wall1(Clone)@28.8", GamePlayer.Do("wait 6"));

		// A death stops them; the revive puts the pursuers and the walls back as they were at the waypoint.
		screen = GamePlayer.Do("touch WallLeft");
		Assert.Contains("label DeathsLabel: DEATHS 1", screen);
		Assert.Contains("stopped 9.1,10.6 stopped", screen);
		Assert.Contains("popup: SRevivePopup", GamePlayer.Do("wait 1.5"));
		screen = GamePlayer.Do("press Btn_Currency");
		Assert.Contains("label PursuersReadout: -2.8,3.6 left -2.8,3.6 left", screen);
		Assert.Contains("label WallsReadout: Wall0(Clone)@3.2 Wall1(Clone)@9.6 Wall2(Clone)@16", screen);

		// A first launch: the tutorial's tap records no turn, so a restart's pursuers wait for the first turn point.
		Fresh.Start();
		GamePlayer.Boot("WallManager");
		GamePlayer.Do("wait 2");
		GamePlayer.Do("touch WallLeft");
		GamePlayer.Do("wait 2");
		screen = Fresh.Do("press Btn_BackStart");
		Assert.DoesNotContain("Exception", screen);
		Assert.Contains("label PursuersReadout: -0.8,1.5 right 0.8,1.5 left", screen);
	}

	[Fact]
	public void MenusAndInputSwitchPanelsAndLoadTheirScenes()
	{
		Fresh.Start();
		GamePlayer.Boot(OGameConfig.SPLASH_NEXTSCENE);
		Assert.Contains("scene: AnalyticsTest", GamePlayer.Do("press Btn_AnalyticsTest"));
		GamePlayer.Boot("TestScenesMenu");
		Assert.Contains("scene: HomeScene", GamePlayer.Do("press Btn_BackHome"));

		Assert.Contains("label HOME: HOME", GamePlayer.Boot("HomeManager"));
		Assert.Contains("label SELECT A STAGE", GamePlayer.Do("press Btn_HomePlay"));
		string swamp = Fresh.Do("press Btn_MenuSwamp");
		Assert.Contains("Scene 'IdentityScene1' couldn't be loaded", swamp);
		Assert.Contains("scene: HomeManager", swamp);
		Assert.Contains("label HOME: HOME", GamePlayer.Do("press Btn_MenuBack"));
		Assert.Contains("label SHOP: SHOP", GamePlayer.Do("press Btn_Shop"));
		Assert.Contains("label HOME: HOME", GamePlayer.Do("press Btn_ShopBack"));

		GamePlayer.Boot("DebugManager");
		Assert.Contains("label SHOP: SHOP", GamePlayer.Do("press Btn_MainShop"));
		Assert.Contains("Buy remove ads", Fresh.Do("press Btn_ShopAds"));
		Assert.Contains("label DEBUG MENU: DEBUG MENU", GamePlayer.Do("press Btn_Back"));
		Assert.Contains("label RATE US: RATE US", GamePlayer.Do("press Btn_MainRateUs"));

		GamePlayer.Boot("HomeScreenInputManager");
		Assert.Contains("Application.Quit", Fresh.Do("press Btn_Quit"));
		Assert.True(Application.quitRequested);
		Assert.Equal(0.9f, GameObject.Find("Btn_Quit").transform.localScale.x, 3);
		GamePlayer.Do("wait 0.1");
		Assert.Equal(1f, GameObject.Find("Btn_Quit").transform.localScale.x);
		Assert.Contains("scene: SGameScene", GamePlayer.Do("press Btn_Play"));
	}

	[Fact]
	public void UiMadeWithOGUIHelperShowsItsLabelsAndSendsItsButtons()
	{
		Fresh.Start();
		// A sprite-font label: one glyph a character, each the width of the one before further right.
		Assert.Contains("label HOME: HOME", GamePlayer.Boot("HomeManager"));
		Transform home = GameObject.Find("HomeScene/HOME").transform;
		Assert.Equal(1f, home.GetChild(1).position.x - home.GetChild(0).position.x, 3);
		Assert.Equal(3, OGUIHelper.getOrderInLayer(home.gameObject));
		// A text label with its shadow, shrunk to its fit size, in front of the buttons.
		string screen = GamePlayer.Do("press Btn_HomePlay");
		Assert.Contains("label SELECT A STAGE: SELECT A STAGE", screen);
		Assert.Contains("label Shadow: SELECT A STAGE", screen);
		GameObject title = GameObject.Find("MenuScene/SELECT A STAGE");
		Assert.True(title.renderer.bounds.size.x <= 5.01f);
		Assert.Equal(3, title.renderer.sortingOrder);
		Assert.Equal(-1, title.transform.Find("Shadow").renderer.sortingOrder);
		GameObject back = GameObject.Find("Btn_MenuBack");
		Assert.Equal(2, back.renderer.sortingOrder);
		Assert.Equal(1.1f, back.GetComponent<BoxCollider2D>().size.x, 3);
		// An icon on the GUI layer.
		GamePlayer.Do("press Btn_MenuBack");
		GamePlayer.Do("press Btn_Shop");
		Assert.Equal("GUI", GameObject.Find("ShopScene/ShopIcon").renderer.sortingLayerName);
	}

	[Fact]
	public void EffectsTintFadeFollowScrollAndSwap()
	{
		Fresh.Start();
		// In the main game: the bot switches the turners' colliders on, the camera follows, a death tints and fades.
		GamePlayer.Boot("SHome");
		GamePlayer.Do("press Btn_HomePlay");
		Collider2D turner = GameObject.Find("Turner").collider2D;
		Assert.False(turner.enabled);
		GamePlayer.Do("press Btn_Debug");
		GamePlayer.Do("press Btn_Bot");
		Assert.True(turner.enabled);
		GamePlayer.Do("press Btn_OK");
		GamePlayer.Do("press Btn_OK");
		Camera cam = Camera.main;
		GamePlayer.Do("wait 2");
		Assert.True(cam.transform.position.y > 3.2f);
		GamePlayer.Do("touch WallLeft");
		Assert.Equal(new Color(1f, 1f, 0.98f), cam.backgroundColor);
		SpriteRenderer fader = GameObject.Find("Fader").GetComponent<SpriteRenderer>();
		Assert.Equal(1f, fader.color.a);
		GamePlayer.Do("wait 1.3");
		Assert.Equal(new Color(0f, 0f, 0f, 0f), cam.backgroundColor);
		Assert.True(fader.color.a < 0.1f);

		// Each in its own scene, read back from its label.
		Assert.Contains("label FrameReadout: size 5.67", GamePlayer.Boot("CameraAdjuster"));
		GamePlayer.Boot("WaterScroller");
		Assert.Contains("label WaterReadout: x -25.4 and -4.9", GamePlayer.Do("wait 1"));
		Assert.Contains("label WaterReadout: x -5.4 and -25.9", GamePlayer.Do("wait 20"));
		GamePlayer.Boot("ScrollingUV");
		Assert.Contains("label CloudsReadout: offset 0.77", GamePlayer.Do("wait 0.5"));
		Assert.Contains("label GradientReadout: texture 512x256", GamePlayer.Boot("GradientTextureGenerator"));
		Screen.width = 320;
		string narrow = GamePlayer.Boot("GradientTextureGenerator");
		Screen.width = 640;
		Assert.Contains("label GradientReadout: no texture", narrow);
		Assert.Null(GameObject.Find("Gradient"));
		Assert.Contains("label ArrowReadout: state Blink", GamePlayer.Boot("AnimateOnEnable"));
		GamePlayer.Boot("RepositionOnTouch");
		Assert.Contains("label CursorReadout: at 3,4", GamePlayer.Do("press Target"));
		// A 3D collision, as the engine would send it.
		GamePlayer.Boot("DieChecker");
		GameObject.Find("Bomb").SendMessage("OnCollisionEnter", new Collision());
		Assert.Contains("label BombReadout: die True", GamePlayer.Do("wait 0.02"));
		// The stage popup's stars swap to their lit sprite once the level is won.
		GamePlayer.Boot("StageSelectScene");
		Assert.Contains("label StageStar1: -", GamePlayer.Do("press Btn_Stage_1"));
		GamePlayer.Boot("GameScene");
		GamePlayer.Do("press Btn_Win");
		GamePlayer.Boot("StageSelectScene");
		Assert.Contains("label StageStar1: *", GamePlayer.Do("press Btn_Stage_1"));
	}

	[Fact]
	public void DirectorKeepsItsValuesAcrossARestartAndPoolsItsProjectilesAndEveryplayRecords()
	{
		Fresh.Start();
		// A first launch reads 0 for the missing key; the projectile pool holds 20 idle copies.
		Assert.Contains("label DirectorReadout: top score 0", GamePlayer.Boot("Director"));
		Transform pool = GameObject.Find("Scenes/OJGameScene/Foreground").transform;
		Assert.Equal(20, pool.childCount);
		Assert.Equal(0, Active(pool));
		// A score the game reached, saved by the button and read back at the next launch.
		Singleton<Director>.Instance.playerTopScore = 42;
		Fresh.Do("press Btn_Save");
		Fresh.Restart();
		Assert.Contains("label DirectorReadout: top score 42", GamePlayer.Boot("Director"));

		Assert.Contains("Everyplay: start recording", Fresh.Do("press Btn_startRecording"));
		Assert.Contains("Everyplay: pause recording", Fresh.Do("press Btn_pauseRecording"));
		Assert.Contains("Everyplay: resume recording", Fresh.Do("press Btn_resumeRecording"));
		Assert.Contains("Everyplay: stop recording", Fresh.Do("press Btn_stopRecording"));
		Assert.Contains("Everyplay: sharing dialog shown", Fresh.Do("press Btn_shareRecording"));
	}
}
