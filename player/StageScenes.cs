// The stage mode's scenes: StageSelectScene, GameScene, and StageLevel (GameScene that builds the chosen level with LevelManager.InstantiateLevel).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

static class StageScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
		scenes["StageSelectScene"] = BuildStageSelectScene;
		scenes["GameScene"] = BuildGameScene;
		scenes["StageLevel"] = () => { BuildGameScene(); Make.Label("LevelBuild", null, 0f, -11f).gameObject.AddComponent<LevelBuild>(); };
	}

	// A rating star whose text mirrors its sprite, "*" lit and "-" dim, as the print shows only labels.
	static ToggleSprite Star(string name, GameObject parent, float x, float y)
	{
		SpriteRenderer sr = Make.Art(name, parent, x, y);
		sr.sprite = Make.Sprite("*");
		ToggleSprite star = sr.gameObject.AddComponent<ToggleSprite>();
		star.m_disableSprite = Make.Sprite("-");
		sr.gameObject.AddComponent<TextMesh>();
		sr.gameObject.AddComponent<SpriteText>();
		return star;
	}

	static void BuildStageSelectScene()
	{
		Make.Camera("Main Camera");
		Make.Audio();
		StageSelectScene scene = Make.Obj("StageSelectScene", null, 0f, 0f).AddComponent<StageSelectScene>();
		// One button a level in the scroll layer, 3 units apart, each with its number and three stars.
		scene.m_scrollLayer = Make.Obj("ScrollLayer", scene.gameObject, 0f, 0f).AddComponent<ScrollLayer>();
		for (int i = 1; i <= 5; i++)
		{
			StageSelectButton b = Make.Button<StageSelectButton>("Btn_Stage_" + i, scene.m_scrollLayer.gameObject, 0f, 3f * i - 9f);
			b.m_stageLabel = Make.Label("Number", b.gameObject, 0f, 0.5f);
			b.m_star1 = Star("Star1", b.gameObject, -0.5f, -0.5f);
			b.m_star2 = Star("Star2", b.gameObject, 0f, -0.5f);
			b.m_star3 = Star("Star3", b.gameObject, 0.5f, -0.5f);
			scene.m_buttonList.Add(b);
		}
		Make.Button("Btn_Back", scene.gameObject, -4f, 9f);
		Make.Button("Btn_Settings", scene.gameObject, 4f, 9f);

		// The stage popup: its stars are made before its script, so they wake (keeping their lit sprite) before it hides itself.
		GameObject pop = Make.Obj("StagePopup", null, 0f, 0f);
		Make.Art("StagePopup_Bg", pop, 0f, 0f);
		ToggleSprite[] stars = { Star("StageStar1", pop, -2f, 2f), Star("StageStar2", pop, 0f, 2f), Star("StageStar3", pop, 2f, 2f) };
		StagePopup stage = pop.AddComponent<StagePopup>();
		stage.m_stageLevel = Make.Label("StageLevel", pop, 0f, 4f);
		stage.m_star1 = stars[0];
		stage.m_star2 = stars[1];
		stage.m_star3 = stars[2];
		Make.Button("Btn_Play", pop, -2f, -2f);
		Make.Button("Btn_Back", pop, 2f, -2f);
		Make.Buttons(Make.Popup<LoadingPopup>("LoadingPopup", null).gameObject, "ButtonBack");
		MainScenes.Settings(null);
	}

	public static void BuildGameScene()
	{
		// Camera (the UI rides on it), audio, the game manager, the scene script, and the world (a starbox, and the WallRoot under SGameScene where GameManager's pools hang).
		Camera cam = Make.Camera("Main Camera");
		cam.gameObject.AddComponent<Beater>();
		CameraCharacterFollow follow = cam.gameObject.AddComponent<CameraCharacterFollow>();
		GameObject ui = Make.Obj("UI", cam.gameObject, 0f, 0f);
		Make.Audio();
		GameManager gm = Make.Obj("GameManager", null, 0f, 0f).AddComponent<GameManager>();
		GameScene gs = Make.Obj("GameScene", null, 0f, 0f).AddComponent<GameScene>();
		GameObject world = Make.Obj("SGameScene", null, 0f, 0f);
		gm.wallRoot = Make.Obj("WallRoot", world, 0f, 0f);
		gm.startMarker = Make.Obj("StartMarker", world, 0f, 2f).transform;
		gm.endMarker = Make.Obj("EndMarker", world, 0f, 60f).transform;
		gm.m_label = gs.m_label = Make.Label("DeathsLabel", ui, -2f, 8f);
		gs.m_labelWaypoint = Make.Label("WaypointsLeft", ui, 0f, 8f);
		gs.m_labelDebug = Make.Label("SpeedLabel", ui, 2f, 8f);
		gm.m_messageLabel = Make.Label("Message", ui, 0f, 7f);
		GameObject starbox = Make.Box("Starbox", world, 0f, 12f);
		starbox.tag = "Starbox";
		starbox.AddComponent<StarboxMarker>();

		Character ch = Make.Runner(world);
		follow.character = gm.character = ch;
		gm.m_playerSprite = ch.sprite.gameObject;
		gm.m_gameCamera = gm.uiCamera = cam;
		gm.camCharFollow = follow;

		// Managers.
		gm.input = Make.Obj("InputManager", null, 0f, 0f).AddComponent<InputManager>();
		gm.input.uiCamera = cam;
		gm.waypointManager = Make.Obj("WaypointManager", null, 0f, 0f).AddComponent<WaypointManager>();
		gm.waypointManager.waypointMarkerRoot = Make.Obj("WaypointMarkers", world, 0f, 0f);
		gm.waypointManager.waypointMarkerPrefab = Resources.Load("Prefabs/WaypointMarker") as GameObject;
		gm.checkpointManager = Make.Obj("CheckpointManager", null, 0f, 0f).AddComponent<CheckpointManager>();

		// UI on the camera: MainUI (the win label), fader, tutorial panels and the HUD with the stage buttons.
		MainUI main = gm.mainUI = Make.Obj("MainUI", ui, 0f, 0f).AddComponent<MainUI>();
		main.stepsLabel = Make.Text("StepsLabel", main.gameObject);
		main.deathLabel = Make.Text("DeathLabel", main.gameObject);
		main.revivesLabel = Make.Text("RevivesLabel", main.gameObject);
		main.winLabel = Make.Text("WinLabel", main.gameObject);
		main.waypointLabel = Make.Text("WaypointLabel", main.gameObject);
		gm.m_fader = Make.Art("Fader", ui, 0f, 0f).gameObject.AddComponent<Fader>();
		for (int i = 1; i <= 2; i++)
		{
			GameObject panel = Make.Art("TutorialPanel" + i, ui, 0f, 0f).gameObject;
			Make.Button("Btn_ChangeDir", panel, 0f, -9f);
			panel.SetActive(false);
			gm.m_tutorialObject.Add(panel);
		}
		GameObject hud = gm.m_hudObject = Make.Obj("HUD", ui, 0f, 0f);
		Make.Button("Btn_ChangeDir", hud, 0f, -9f);
		gm.m_pauseButton = Make.Button("PauseBtn", hud, -5f, 10f).gameObject;
		Make.Button("Btn_Settings", hud, 5f, 10f);
		Make.Button("ButtonDecrease", hud, -4f, -6f);
		Make.Button("ButtonIncrease", hud, 4f, -6f);
		Make.Button("Btn_DelWaypoint", hud, -4f, -9f);
		Make.Button("Btn_SetWaypoint", hud, 4f, -9f);
		Make.Button("Btn_Win", hud, 0f, -6f);

		// Popups under the names GameManager opens: the stage death and level-done popups, the revive popup, and settings.
		SRevivePopup revive = Make.Popup<SRevivePopup>("SRevivePopup", ui);
		revive.m_HUD = hud;
		revive.m_PauseBtn = gm.m_pauseButton;
		revive.m_reviveText = Make.Label("ReviveText", revive.gameObject);
		revive.m_reviveCount = Make.Label("ReviveCount", revive.gameObject);
		revive.m_reviveButton = Make.Button("Btn_Currency", revive.gameObject);
		Make.Buttons(revive.gameObject, "Btn_Skip");
		revive.m_timerObject = Make.Art("Timer", revive.gameObject, 0f, -4f).gameObject;

		GameOverPopup over = Make.Popup<GameOverPopup>("SGameOverPopup", ui);
		over.m_deathLabel = Make.Label("DeathCount", over.gameObject);
		over.m_countdownLabel = Make.Text("Countdown", over.gameObject);
		over.m_reviveButton = Make.Button("Btn_Revive", over.gameObject);
		Make.Buttons(over.gameObject, "Btn_BackStart", "Btn_StageSelect");
		over.m_progressObject = Make.Art("Progress", over.gameObject, 0f, -4f).gameObject;

		LevelDonePopup done = Make.Popup<LevelDonePopup>("SLevelDonePopup", ui);
		done.m_star1 = Make.Label("LevelStar1", done.gameObject, "*").gameObject;
		done.m_star2 = Make.Label("LevelStar2", done.gameObject, "*").gameObject;
		done.m_star3 = Make.Label("LevelStar3", done.gameObject, "*").gameObject;
		Make.Buttons(done.gameObject, "Btn_NextLevel", "Btn_Retry", "Btn_StageSelect");

		MainScenes.Settings(ui);
	}
}

// Writes the name of its object's sprite into its text each frame.
class SpriteText : MonoBehaviour
{
	void LateUpdate() { GetComponent<TextMesh>().text = GetComponent<SpriteRenderer>().sprite.name; }
}

// StageLevel's part: builds the chosen level at start and labels the built pieces, the checkpoints, the camera top and the start.
class LevelBuild : MonoBehaviour
{
	Transform m_root;

	void Start()
	{
		Singleton<LevelManager>.Instance.InstantiateLevel(Singleton<LevelManager>.Instance.m_currentLevel);
		Transform walls = GameManager.instance.wallRoot.transform;
		m_root = walls.GetChild(walls.childCount - 1);
	}

	void LateUpdate()
	{
		StringBuilder sb = new StringBuilder("level " + Singleton<LevelManager>.Instance.m_currentLevel + ":");
		foreach (Transform t in m_root) sb.Append(' ').Append(t.name).Append(" y ").Append(t.localPosition.y.ToString("0.##"));
		sb.Append("; checkpoints ").Append(GameManager.instance.checkpointManager.checkpointList.Count);
		sb.Append("; camera top ").Append(GameManager.instance.camCharFollow.maxY.ToString("0.##"));
		sb.Append("; start y ").Append(GameManager.instance.startMarker.position.y.ToString("0.##"));
		GetComponent<TextMesh>().text = sb.ToString();
	}
}
