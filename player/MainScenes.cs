// The home screen SHome and the main scene SGameScene, built in code as the scenes hold them.
using UnityEngine;

static class MainScenes
{
	/// <summary>
	/// Builds the camera and audio first, then the SHome object with three buttons at fixed
	/// positions, the loading popup, a root-level settings popup and the debug popup.
	/// </summary>
	public static void BuildSHome()
	{
		Make.Camera("Main Camera");
		Make.Audio();
		GameObject home = Make.Obj("SHome", null, 0f, 0f);
		home.AddComponent<SHome>();
		Make.Button("Btn_HomePlay", home, 0f, -2f);
		Make.Button("Btn_Setting", home, -3f, -6f);
		Make.Button("Btn_Shop", home, 3f, -6f);
		Make.Popup<SLoading>("SLoading", null);
		Settings(null);
		// The debug popup's four buttons fill grid slots 1 to 4 after its background. Three sit
		// across y 6 at x -1.5, 1.5 and 4.5, and Btn_Credits wraps to (-4.5, 4).
		Make.Buttons(Make.Popup<DebugPopup>("DebugPopup", null).gameObject, "Btn_Setting", "Btn_Leaderboard", "Btn_Store", "Btn_Credits");
	}

	/// <summary>
	/// Builds the settings popup under parent. That is the scene root when parent is null, as in
	/// SHome, and the camera UI in the game scene. The two toggles take grid slots 1 and 2, and the
	/// three buttons take slots 3 to 5.
	/// </summary>
	public static void Settings(GameObject parent)
	{
		SettingsPopup s = Make.Popup<SettingsPopup>("SettingsPopup", parent);
		s.m_SFX = Make.Toggle("ToggleButtonSFX", s.gameObject);
		s.m_Music = Make.Toggle("ToggleButtonMusic", s.gameObject);
		Make.Buttons(s.gameObject, "ButtonBack", "ButtonAbout", "ButtonHome");
	}

	/// <summary>
	/// Builds one SHomePopup under the given name, linked to the HUD. The Splash art is child 1, so
	/// the three buttons take slots 2 to 4 and the toggles slots 5 and 6. For example, Btn_OK lands
	/// at (1.5, 6) and Btn_Debug at (-4.5, 4).
	/// </summary>
	static void Home(string name, GameObject parent, GameObject hud)
	{
		SHomePopup p = Make.Popup<SHomePopup>(name, parent);
		p.m_hudObj = hud;
		p.m_splashObj = Make.Art("Splash", p.gameObject, 0f, 0f).gameObject;
		Make.Buttons(p.gameObject, "Btn_OK", "Btn_About", "Btn_Debug");
		p.m_Music = Make.Toggle("Btn_Music", p.gameObject);
		p.m_SFX = Make.Toggle("Btn_Sfx", p.gameObject);
	}

	public static void BuildSGameScene()
	{
		// Camera (the UI rides on it), audio, the game manager and the scene object with the world under it.
		Camera cam = Make.Camera("Main Camera");
		cam.gameObject.AddComponent<Beater>();
		CameraCharacterFollow follow = cam.gameObject.AddComponent<CameraCharacterFollow>();
		// UI is a child of the camera, so everything under it moves with the camera.
		GameObject ui = Make.Obj("UI", cam.gameObject, 0f, 0f);
		Make.Audio();
		GameManager gm = Make.Obj("GameManager", null, 0f, 0f).AddComponent<GameManager>();
		GameObject scene = Make.Obj("SGameScene", null, 0f, 0f);
		SGameScene sg = scene.AddComponent<SGameScene>();
		gm.wallRoot = Make.Obj("WallRoot", scene, 0f, 0f);
		// The start and end markers sit 58 units apart, at y 2 and y 60 under the scene object.
		gm.startMarker = Make.Obj("StartMarker", scene, 0f, 2f).transform;
		gm.endMarker = Make.Obj("EndMarker", scene, 0f, 60f).transform;
		sg.m_labelWaypoint = Make.Label("WaypointCount", scene, 3f, 9f);
		sg.m_labelDebug = Make.Label("DebugLabel", scene, -3f, 9f);
		gm.m_messageLabel = Make.Label("Message", scene, 0f, 7f);
		gm.m_StageText = Make.Label("StageText", scene, 0f, 8f);

		// The runner, with a shadow and a transition sprite.
		Character ch = Make.Runner(scene);
		// The shadow is offset (0.1, -0.1) from the runner and has its own Animator.
		ch.shadow = Make.Art("CharShadow", ch.gameObject, 0.1f, -0.1f);
		ch.shadow.gameObject.AddComponent<Animator>();
		ch.m_transitionSprite = Make.Sprite("CharTransition");
		// The same Character goes to the camera follow and to the manager; the manager's player
		// sprite is its CharSprite child.
		follow.character = ch;
		gm.character = ch;
		gm.m_playerSprite = ch.sprite.gameObject;
		gm.m_gameCamera = gm.uiCamera = cam;
		gm.camCharFollow = follow;

		// Managers.
		gm.input = Make.Obj("InputManager", null, 0f, 0f).AddComponent<InputManager>();
		// The input manager uses the same camera as the game and UI.
		gm.input.uiCamera = cam;
		gm.waypointManager = Make.Obj("WaypointManager", null, 0f, 0f).AddComponent<WaypointManager>();
		gm.waypointManager.waypointMarkerRoot = Make.Obj("WaypointMarkers", scene, 0f, 0f);
		// A missing prefab leaves waypointMarkerPrefab null, because the as-cast does not throw.
		gm.waypointManager.waypointMarkerPrefab = Resources.Load("Prefabs/WaypointMarker") as GameObject;
		gm.checkpointManager = Make.Obj("CheckpointManager", null, 0f, 0f).AddComponent<CheckpointManager>();
		gm.pursuerManager = Make.Obj("PursuerManager", null, 0f, 0f).AddComponent<PursuerManager>();
		GameObject walls = Make.Obj("WallManager", null, 0f, 0f);
		gm.wallManager = walls.AddComponent<WallManager>();
		gm.wallManager.wallRoot = Make.Obj("StageWalls", scene, 0f, 0f);
		gm.wallManager.GameCamera = cam;
		for (int i = 0; i < 3; i++) gm.wallManager.wallPrefabsList.Add(Resources.Load("Prefabs/Walls/Wall" + i) as GameObject);
		// The WallManager object is deactivated after its fields are filled; Unity gives its
		// script no Update calls until something activates the object again.
		Make.Hidden(walls);

		// UI on the camera: the stage labels (hidden), fader, blackout, tutorial panels (a tap goes on while the HUD is hidden) and the HUD.
		GameObject mainUI = Make.Obj("MainUI", ui, 0f, 0f);
		gm.mainUI = mainUI.AddComponent<MainUI>();
		// mainUI has no background child, so the six text labels take grid slots 0 to 5, from
		// (-4.5, 6) to (-1.5, 4). The four panels below are placed at the origin.
		gm.mainUI.stepsLabel = Make.Text("StepsLabel", mainUI);
		gm.mainUI.deathLabel = Make.Text("DeathLabel", mainUI);
		gm.mainUI.revivesLabel = Make.Text("RevivesLabel", mainUI);
		gm.mainUI.winLabel = Make.Text("WinLabel", mainUI);
		gm.mainUI.waypointLabel = Make.Text("WaypointLabel", mainUI);
		gm.mainUI.countdownLabel = Make.Text("CountdownLabel", mainUI);
		gm.mainUI.charDeathPanel = Make.Obj("CharDeathPanel", mainUI, 0f, 0f);
		gm.mainUI.gameWinPanel = Make.Obj("GameWinPanel", mainUI, 0f, 0f);
		gm.mainUI.gamePausePanel = Make.Obj("GamePausePanel", mainUI, 0f, 0f);
		gm.mainUI.leaderboardPanel = Make.Obj("LeaderboardPanel", mainUI, 0f, 0f);
		// MainUI is hidden only after all its fields are set, so the manager holds references into
		// an inactive MainUI.
		Make.Hidden(mainUI);
		gm.m_fader = Make.Art("Fader", ui, 0f, 0f).gameObject.AddComponent<Fader>();
		gm.electrocuteBlackout = Make.Hidden(Make.Art("ElectrocuteBlackout", ui, 0f, 0f).gameObject);
		// Builds TutorialPanel1 and TutorialPanel2 and adds them to m_tutorialObject in that
		// order, each inactive. Each panel has its own Btn_ChangeDir at (0, -9), the same spot as
		// the HUD's.
		for (int i = 1; i <= 2; i++)
		{
			GameObject panel = Make.Art("TutorialPanel" + i, ui, 0f, 0f).gameObject;
			Make.Button("Btn_ChangeDir", panel, 0f, -9f);
			Make.Label("TutorialText" + i, panel, 0f, 4f, "TUTORIAL " + i);
			gm.m_tutorialObject.Add(Make.Hidden(panel));
		}
		GameObject hud = Make.Obj("HUD", ui, 0f, 0f);
		gm.m_hudObject = hud;
		// One label serves as the score for both the manager and the scene script.
		gm.m_label = sg.m_label = Make.Label("Score", hud, 0f, 9f);
		gm.input.changeDirBtn = Make.Button("Btn_ChangeDir", hud, 0f, -9f).gameObject;
		// The pause button is shared by the input manager and the game manager, and is handed to
		// the revive popup below.
		gm.input.pauseBtn = gm.m_pauseButton = Make.Button("Btn_Pause", hud, -5f, 10f).gameObject;
		// The settings button is not stored in any field.
		Make.Button("Btn_Settings", hud, 5f, 10f);

		// Popups, each named as the code opens it.
		Home("SplashScene", ui, hud);
		Home("SHomePopup", ui, hud);
		SAboutPopup about = Make.Popup<SAboutPopup>("SAboutPopup", ui);
		about.m_gameRoot = scene;
		Make.Buttons(about.gameObject, "Btn_OK");
		// Seven buttons in slots 1 to 7. Btn_AddRevives, Btn_OK and Btn_Banner fill the rest of
		// the first row, and the other four sit on y 4.
		Make.Buttons(Make.Popup<SDebugPopup>("SDebugPopup", ui).gameObject, "Btn_AddRevives", "Btn_OK", "Btn_Banner", "Btn_Bot", "Btn_Interstitial", "Btn_Reset", "Btn_Track");

		SRevivePopup revive = Make.Popup<SRevivePopup>("SRevivePopup", ui);
		revive.m_HUD = hud;
		revive.m_PauseBtn = gm.m_pauseButton;
		revive.m_reviveText = Make.Label("ReviveText", revive.gameObject);
		revive.m_reviveCount = Make.Label("ReviveCount", revive.gameObject);
		revive.m_reviveButton = Make.Button("Btn_Currency", revive.gameObject);
		Make.Buttons(revive.gameObject, "Btn_Skip", "Btn_Rewards");
		// The timer is placed explicitly at (0, -4), outside the slot grid.
		revive.m_timerObject = Make.Art("Timer", revive.gameObject, 0f, -4f).gameObject;

		SGameOverPopup over = Make.Popup<SGameOverPopup>("SGameOverPopup", ui);
		over.m_gameRoot = scene;
		// The score label is an OLabelCountUp; the other labels in this popup are plain OLabel.
		over.m_scoreLabel = Make.Label<OLabelCountUp>("ScoreCount", over.gameObject);
		over.m_bestLabel = Make.Label("BestLabel", over.gameObject);
		over.m_Music = Make.Toggle("Btn_Music", over.gameObject);
		over.m_SFX = Make.Toggle("Btn_Sfx", over.gameObject);
		Make.Buttons(over.gameObject, "Btn_OK", "Btn_Debug", "Btn_Rewards", "TutorialDone");
		// The rate-us group sits at (0, -6).
		over.m_rateUsRoot = Make.Obj("RateUs", over.gameObject, 0f, -6f);
		over.m_stars = new SpriteRenderer[5];
		// The five stars are placed in that group at x -4, -2, 0, 2 and 4, named Star1 to Star5.
		// Each star's SpriteRenderer comes from its Box art and fills m_stars in that order.
		for (int i = 0; i < 5; i++) over.m_stars[i] = Make.Box("Star" + (i + 1), over.m_rateUsRoot, -4f + 2f * i, 0f).GetComponent<SpriteRenderer>();
		over.m_starSprite = Make.Sprite("StarFull");
		over.m_emptySprite = Make.Sprite("StarEmpty");
		over.m_hand = Make.Art("Hand", over.m_rateUsRoot, 0f, -1f).gameObject;
		over.m_tutorialIOS = Make.Hidden(Make.Art("TutorialIOS", over.gameObject, 0f, -8f).gameObject);
		over.m_tutorialAndroid = Make.Hidden(Make.Art("TutorialAndroid", over.gameObject, 0f, -8f).gameObject);
		// The thank-you label takes the same spot as the rate-us group and starts hidden, like the
		// two tutorial images at (0, -8).
		over.m_thankYouObject = Make.Hidden(Make.Label("ThankYou", over.gameObject, 0f, -6f, "THANK YOU").gameObject);

		SPausePopup pause = Make.Popup<SPausePopup>("SPausePopup", ui);
		pause.m_HUDRoot = hud;
		pause.m_Music = Make.Toggle("Btn_Music", pause.gameObject);
		pause.m_SFX = Make.Toggle("Btn_Sfx", pause.gameObject);
		Make.Buttons(pause.gameObject, "Btn_Home", "Btn_About", "Btn_OK", "Btn_Rewards");

		SRewardsPopup rewards = Make.Popup<SRewardsPopup>("SRewardsPopup", ui);
		rewards.m_fbButton = Make.Button("Btn_Like", rewards.gameObject);
		rewards.m_twitterButton = Make.Button("Btn_Twitter", rewards.gameObject);
		rewards.m_gplusButton = Make.Button("Btn_Google", rewards.gameObject);
		Make.Buttons(rewards.gameObject, "Btn_Watch", "Btn_Back");
		rewards.m_fbLabel = Make.Label("LikeReward", rewards.gameObject);
		rewards.m_twitterLabel = Make.Label("TwitterReward", rewards.gameObject);
		rewards.m_googleLabel = Make.Label("GoogleReward", rewards.gameObject);
		rewards.m_watchLabel = Make.Label("WatchReward", rewards.gameObject);

		SRewardsClaimPopup claim = Make.Popup<SRewardsClaimPopup>("SRewardsClaimPopup", ui);
		// The claim amount is an OLabelCountUp in slot 1.
		claim.m_label = Make.Label<OLabelCountUp>("ClaimAmount", claim.gameObject);
		Make.Buttons(claim.gameObject, "Btn_BackClaim");

		// The game scene's settings popup lives under the camera UI, unlike the root-level one in
		// SHome.
		Settings(ui);

		SLevelDonePopup done = Make.Popup<SLevelDonePopup>("SLevelDonePopup", ui);
		done.m_lblDeaths = Make.Label("DeathsLabel", done.gameObject);
		// Three level stars at x -2, 0 and 2 on y -4.
		done.m_star1 = Make.Art("LevelStar1", done.gameObject, -2f, -4f).gameObject;
		done.m_star2 = Make.Art("LevelStar2", done.gameObject, 0f, -4f).gameObject;
		done.m_star3 = Make.Art("LevelStar3", done.gameObject, 2f, -4f).gameObject;
		Make.Buttons(done.gameObject, "Btn_NextLevel", "Btn_Retry", "Btn_StageSelect");
	}
}
