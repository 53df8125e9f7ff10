// Scenes of their own for the components no other scene holds, each named after its main script.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills both tables by key, using indexer assignment, so a key that is already present gets its
/// builder replaced instead of throwing. Scene entries build a whole scene when invoked. Prefab
/// entries fill in a root object they are given.
/// </summary>
static class ComponentScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
		scenes["EndlessGameManager"] = Endless;
		// The key comes from the OGameConfig constant, so this menu is reached under whatever
		// scene name that constant holds.
		scenes[OGameConfig.SPLASH_NEXTSCENE] = TestScenesMenu;
		scenes["HomeManager"] = Home;
		scenes["DebugManager"] = DebugMenu;
		// GameScene is looked up when this entry runs, not when Register runs, so it must be in
		// the table by then. StageWalls then finds objects that builder made, so the two calls
		// must stay in this order.
		scenes["WallManager"] = () => { scenes["GameScene"](); StageWalls(); };
		scenes["HomeScreenInputManager"] = HomeScreen;
		scenes["Director"] = DirectorScene;
		// Only gives the root a SpriteRenderer with a blank sprite named Projectile; the value of
		// the assignment is discarded.
		prefabs["OJ_Prefab_Projectile"] = root => root.AddComponent<SpriteRenderer>().sprite = Make.Sprite("Projectile");
		// The effects, each on blank art under a camera, with a label reading what it changed.
		scenes["CameraAdjuster"] = () => Effect<CameraAdjuster>("Frame", null, c => "size " + Camera.main.orthographicSize.ToString("0.##"));
		// The two water halves are made as children of the scroller at its origin, so the readout
		// reports each half's local x, e.g. "x 0 and 0" before anything moves them.
		scenes["WaterScroller"] = () => Effect<WaterScroller>("Water", w => { w.water1 = Make.Art("Water1", w.gameObject, 0f, 0f).gameObject; w.water2 = Make.Art("Water2", w.gameObject, 0f, 0f).gameObject; },
			w => "x " + w.water1.transform.localPosition.x.ToString("0.#") + " and " + w.water2.transform.localPosition.x.ToString("0.#"));
		scenes["ScrollingUV"] = () => Effect<ScrollingUV>("Clouds", null, u => "offset " + u.renderer.material.mainTextureOffset.x.ToString("0.##"));
		// Reports the texture size once the material has a texture, and "no texture" before that.
		scenes["GradientTextureGenerator"] = () => Effect<GradientTextureGenerator>("Gradient", null, g => g.renderer.material.mainTexture == null ? "no texture" : "texture " + g.renderer.material.mainTexture.width + "x" + g.renderer.material.mainTexture.height);
		// Setup adds the Animator that the readout later fetches with GetComponent, and sets
		// animationName.
		scenes["AnimateOnEnable"] = () => Effect<AnimateOnEnable>("Arrow", a => { a.gameObject.AddComponent<Animator>(); a.animationName = "Blink"; }, a => "state " + a.GetComponent<Animator>().currentState);
		// The Target box is a separate root-level trigger at (3, 4), not a child of the cursor.
		scenes["RepositionOnTouch"] = () => Effect<RepositionOnTouch>("Cursor", r => { r.gameObject.AddComponent<OSprite>(); Make.Box("Target", null, 3f, 4f); }, r => "at " + r.transform.position.x.ToString("0.#") + "," + r.transform.position.y.ToString("0.#"));
		scenes["DieChecker"] = () => Effect<DieChecker>("Bomb", null, d => "die " + d.GetDie());
	}

	/// <summary>
	/// Builds the camera, then a blank art object at the origin named after the effect with T
	/// added, runs the optional setup on that component, and adds a readout. The readout's closure
	/// captures the component, so each frame reads its current state.
	/// </summary>
	static void Effect<T>(string name, Action<T> setup, Func<T, string> read) where T : Component
	{
		Make.Camera("Main Camera");
		T c = Make.Art(name, null, 0f, 0f).gameObject.AddComponent<T>();
		// Unity runs Awake and OnEnable inside AddComponent, so fields set here are seen from
		// Start onward, not by those two.
		if (setup != null) setup(c);
		// The readout label goes at y -10, below the effect art at the origin.
		Readout(name, () => read(c));
	}

	// A label that shows what the function reads each frame, as the print shows only labels.
	static void Readout(string name, Func<string> read)
	{
		// Readout writes into the TextMesh that Make.Label adds. The function is stored right
		// after creation, before the first LateUpdate can call it.
		Make.Label(name + "Readout", null, 0f, -10f).gameObject.AddComponent<Readout>().m_read = read;
	}

	/// <summary>
	/// Lists the root's direct, active children in sibling order as name@localY, with at most one
	/// decimal, separated by spaces. For example, children Seg at y 0 and Seg2 at y 10 give "Seg@0
	/// Seg2@10". A root that is empty or has only inactive children gives an empty string.
	/// </summary>
	static string Children(Transform root)
	{
		string s = "";
		foreach (Transform t in root) if (t.gameObject.activeSelf) s += t.name + "@" + t.localPosition.y.ToString("0.#") + " ";
		// Trim drops the trailing space left after the last entry.
		return s.Trim();
	}

	// The endless variant, with pooled segments and rolling walls ahead of the camera and its death popup.
	static void Endless()
	{
		Camera cam = Make.Camera("Main Camera");
		// Beater and the follow script share the camera object; the follow script's character is
		// set below, in the same statement as the manager's.
		cam.gameObject.AddComponent<Beater>();
		CameraCharacterFollow follow = cam.gameObject.AddComponent<CameraCharacterFollow>();
		Make.Audio();
		EndlessGameManager gm = Make.Obj("GameManager", null, 0f, 0f).AddComponent<EndlessGameManager>();
		gm.startMarker = Make.Obj("StartMarker", null, 0f, 2f).transform;
		// One runner is shared: the same Character goes to both the manager and the camera follow.
		gm.character = follow.character = Make.Runner(null);
		gm.m_playerSprite = gm.character.sprite.gameObject;
		gm.camCharFollow = follow;
		// One camera serves as both the game camera and the UI camera.
		gm.m_gameCamera = gm.uiCamera = cam;
		gm.waypointManager = Make.Obj("WaypointManager", null, 0f, 0f).AddComponent<WaypointManager>();
		gm.waypointManager.waypointMarkerRoot = Make.Obj("WaypointMarkers", null, 0f, 0f);
		gm.checkpointManager = Make.Obj("CheckpointManager", null, 0f, 0f).AddComponent<CheckpointManager>();
		SegmentManager seg = gm.segmentManager = Make.Obj("SegmentManager", null, 0f, 0f).AddComponent<SegmentManager>();
		// Segment height is 10, and rotationList gets a single zero rotation as its only entry.
		seg.segmentHeight = 10f;
		seg.segmentRoot = Make.Obj("Segments", null, 0f, 0f);
		seg.GameCamera = cam;
		seg.rotationList.Add(Vector3.zero);
		// Resources.Load with an as-cast yields null when the asset is missing or is not a
		// GameObject, so a missing segment leaves a null in the list rather than failing here.
		seg.initialSegmentPrefab = Resources.Load("Segments/R02") as GameObject;
		foreach (string id in new[] { "W03", "W04", "N02", "N03", "F02", "F05" }) seg.segmentPrefabList.Add(Resources.Load("Segments/" + id) as GameObject);
		EndlessWallManager walls = gm.endlessWallManager = Make.Obj("EndlessWallManager", null, 0f, 0f).AddComponent<EndlessWallManager>();
		walls.GameCamera = cam;
		// Loads Wall0 to Wall2 in that order.
		for (int i = 0; i < 3; i++) walls.wallPrefabsList.Add(Resources.Load("Prefabs/Walls/Wall" + i) as GameObject);
		Readout("Segments", () => Children(seg.segmentRoot.transform));
		// Reads whichever child of the wall manager is last at that frame, so the readout needs
		// the manager to hold at least one child whenever it runs.
		Readout("Walls", () => Children(walls.transform.GetChild(walls.transform.childCount - 1)));
		EndlessMainUI ui = Make.Obj("MainUI", cam.gameObject, 0f, 0f).AddComponent<EndlessMainUI>();
		ui.stepsLabel = Make.Text("StepsLabel", ui.gameObject);
		// Hidden deactivates the blackout and returns the same object, so the manager receives it
		// already inactive.
		gm.electrocuteBlackout = Make.Hidden(Make.Art("ElectrocuteBlackout", cam.gameObject, 0f, 0f).gameObject);
		GameOverPopup over = Make.Popup<GameOverPopup>("GameOverScene", cam.gameObject);
		// Make.Popup adds the _Bg art as child 0. Btn_Revive, Btn_BackStart and DeathLabel
		// therefore take grid slots 1 to 3: (-1.5, 6), (1.5, 6) and (4.5, 6). Progress is placed
		// explicitly at (0, -4).
		over.m_reviveButton = Make.Button("Btn_Revive", over.gameObject);
		Make.Buttons(over.gameObject, "Btn_BackStart");
		over.m_deathLabel = Make.Label("DeathLabel", over.gameObject);
		over.m_progressObject = Make.Art("Progress", over.gameObject, 0f, -4f).gameObject;
	}

	// Added to GameScene: the stage walls rolling ahead of the camera and two pursuers, one each side of the runner.
	static void StageWalls()
	{
		// Both lookups match by name objects that only the GameScene builder creates, which is why
		// the WallManager entry runs that builder first.
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		GameObject world = GameObject.Find("SGameScene");
		gm.wallManager = Make.Obj("WallManager", null, 0f, 0f).AddComponent<WallManager>();
		// The stage walls are parented under the SGameScene object, alongside the rest of the
		// world.
		gm.wallManager.wallRoot = Make.Obj("StageWalls", world, 0f, 0f);
		gm.wallManager.GameCamera = gm.m_gameCamera;
		// Eight entries cycle through the three wall prefabs by i % 3: Wall0, Wall1, Wall2, Wall0,
		// Wall1, Wall2, Wall0, Wall1.
		for (int i = 0; i < 8; i++) gm.wallManager.wallPrefabsList.Add(Resources.Load("Prefabs/Walls/Wall" + i % 3) as GameObject);
		gm.pursuerManager = Make.Obj("PursuerManager", null, 0f, 0f).AddComponent<PursuerManager>();
		for (int i = 0; i < 2; i++)
		{
			// Both pursuers start at the origin under SGameScene; pursuer 0 is the one flagged as
			// left of the runner.
			Pursuer p = Make.Art("Pursuer" + i, world, 0f, 0f).gameObject.AddComponent<Pursuer>();
			// This Rigidbody2D is where the Pursuers readout reads velocity from.
			p.gameObject.AddComponent<Rigidbody2D>();
			p.bLeftOfChar = i == 0;
			gm.pursuerManager.pursuerList.Add(p);
		}
		Readout("Walls", () => Children(gm.wallManager.wallRoot.transform));
		Readout("Pursuers", () =>
		{
			string s = "";
			foreach (Pursuer p in gm.pursuerManager.pursuerList)
				s += p.transform.position.x.ToString("0.#") + "," + p.transform.position.y.ToString("0.#") + (p.rigidbody2D.velocity.x > 0 ? " right " : p.rigidbody2D.velocity.x < 0 ? " left " : " stopped ");
			return s.Trim();
		});
	}

	// The test scenes menu: a level button for each test scene and the back-home button, read by MenuInputManager.
	static void TestScenesMenu()
	{
		Make.Camera("Main Camera");
		Make.Audio();
		MenuInputManager menu = Make.Obj("MenuInputManager", null, 0f, 0f).AddComponent<MenuInputManager>();
		// These names are the same keys ServiceScenes registers, so each button loads a scene this
		// program builds.
		string[] tests = { "FBShareTest", "AdMobTest", "ChartboostTest", "AnalyticsTest", "AdMobAnchorTest" };
		for (int i = 0; i < tests.Length; i++)
		{
			// The buttons stack downward 2 units apart from y 6 (6, 4, 2, 0, -2), leaving the back
			// button alone at -8.
			GameObject b = Make.Box("Btn_" + tests[i], null, 0f, 6f - 2f * i);
			b.AddComponent<ButtonAnimator>();
			b.AddComponent<LoadLevelBtn>().levelName = tests[i];
		}
		// The back button gets no LoadLevelBtn; it is handed to MenuInputManager through
		// backHomeBtn instead.
		menu.backHomeBtn = Make.Box("Btn_BackHome", null, 0f, -8f);
		menu.backHomeBtn.AddComponent<ButtonAnimator>();
	}

	// A home screen read by HomeScreenInputManager.
	static void HomeScreen()
	{
		Make.Camera("Main Camera");
		Make.Audio();
		HomeScreenInputManager input = Make.Obj("HomeScreenInputManager", null, 0f, 0f).AddComponent<HomeScreenInputManager>();
		// The play target is the main scene's name, as MainScenes builds it.
		input.gameSceneName = "SGameScene";
		input.playBtn = Make.Box("Btn_Play", null, 0f, 0f);
		input.quitBtn = Make.Box("Btn_Quit", null, 0f, -3f);
		input.settingsBtn = Make.Box("Btn_Settings", null, -3f, -6f);
		input.shopBtn = Make.Box("Btn_Shop", null, 3f, -6f);
		// All four buttons get a ButtonAnimator, after all four fields are assigned.
		foreach (GameObject b in new[] { input.playBtn, input.quitBtn, input.settingsBtn, input.shopBtn }) b.AddComponent<ButtonAnimator>();
	}

	// UI made in code through OGUIHelper: buttons that send a method to a receiver, labels with shadow and fit size, sprite-font labels, icons.
	static GameObject Btn(string name, GameObject panel, float x, float y, GameObject receiver, string method = "OnButtonUp")
	{
		// The sprites are named name and name_Down, the click sound is the button clip, and method
		// is sent to receiver.
		GameObject b = OGUIHelper.getButton(name, Make.Sprite(name), Make.Sprite(name + "_Down"), Make.Clip("button"), method, receiver, false);
		// Order 2 keeps buttons under titles, which use order 3.
		OGUIHelper.setOrderInLayer(b, 2, false);
		return Place(b, panel, x, y);
	}

	static GameObject Place(GameObject go, GameObject panel, float x, float y)
	{
		// The parent is set before localPosition, so x and y are relative to the panel. At z -1
		// the UI sits nearer the camera than the panel background at z 0.
		go.transform.parent = panel.transform;
		go.transform.localPosition = new Vector3(x, y, -1f);
		return go;
	}

	static GameObject Title(string text, GameObject panel)
	{
		// The label uses a new, empty Font and a 6 by 2 size, and is placed at y 8 near the
		// panel's top.
		GameObject label = OGUIHelper.getLabel(text, new Font(), true, new Vector2(6f, 2f));
		OGUIHelper.setOrderInLayer(label, 3, false);
		return Place(label, panel, 0f, 8f);
	}

	static OSpriteFont SpriteFont()
	{
		OSpriteFont font = Make.Obj("SpriteFont", null, 0f, 0f).AddComponent<OSpriteFont>();
		// Thirty-six characters, digits then capitals. The sprite at index i is named by its
		// character's code, e.g. '0' gives "48" and 'A' gives "65", so index and character stay
		// aligned.
		string chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		font.m_sprites = new Sprite[chars.Length];
		for (int i = 0; i < chars.Length; i++) font.m_sprites[i] = Make.Sprite(((int)chars[i]).ToString());
		return font;
	}

	static GameObject Panel(string name, GameObject parent)
	{
		// Each panel holds its own background art, named name_Bg, at its origin.
		GameObject p = Make.Obj(name, parent, 0f, 0f);
		Make.Art(name + "_Bg", p, 0f, 0f);
		return p;
	}

	// HomeManager's four panels, its buttons sent to HomeManager.OnButtonUp.
	static void Home()
	{
		Make.Camera("Main Camera");
		HomeManager home = Make.Obj("HomeManager", null, 0f, 0f).AddComponent<HomeManager>();
		// Every button's receiver is this object, so each click is sent by method name to the
		// object carrying HomeManager.
		GameObject go = home.gameObject;
		home.HomeScene = Panel("HomeScene", go);
		// The HOME label uses the digit-and-capital sprite font, is raised to order 3, and is
		// placed at (-2, 8) in the home panel.
		Place(OGUIHelper.setOrderInLayer(OGUIHelper.getLabel("HOME", SpriteFont(), new Vector2(6f, 2f)), 3, true), home.HomeScene, -2f, 8f);
		Btn("Btn_HomePlay", home.HomeScene, 0f, 0f, go);
		Btn("Btn_Shop", home.HomeScene, -3f, -6f, go);
		Btn("Btn_Debug", home.HomeScene, 3f, -6f, go);
		home.MenuScene = Panel("MenuScene", go);
		Title("SELECT A STAGE", home.MenuScene);
		Btn("Btn_MenuMinefield", home.MenuScene, -2f, 0f, go);
		Btn("Btn_MenuSwamp", home.MenuScene, 2f, 0f, go);
		// Each back button sits at the top-left corner (-5, 10) of its panel.
		Btn("Btn_MenuBack", home.MenuScene, -5f, 10f, go);
		home.ShopScene = Panel("ShopScene", go);
		Title("SHOP", home.ShopScene);
		Place(OGUIHelper.getIcon(Make.Sprite("ShopIcon")), home.ShopScene, 0f, 5f);
		Btn("Btn_ShopBack", home.ShopScene, -5f, 10f, go);
		home.DebugScene = Panel("DebugScene", go);
		Title("DEBUG", home.DebugScene);
		Btn("Btn_DebugBack", home.DebugScene, -5f, 10f, go);
	}

	// DebugManager's four panels; the shop buttons only log.
	static void DebugMenu()
	{
		Make.Camera("Main Camera");
		DebugManager debug = Make.Obj("DebugManager", null, 0f, 0f).AddComponent<DebugManager>();
		GameObject go = debug.gameObject;
		debug.mainScene = Panel("MainScene", go);
		Title("DEBUG MENU", debug.mainScene);
		Btn("Btn_MainShop", debug.mainScene, -3f, 0f, go);
		Btn("Btn_MainLeaderboard", debug.mainScene, 0f, 0f, go);
		Btn("Btn_MainRateUs", debug.mainScene, 3f, 0f, go);
		debug.shopScene = Panel("ShopScene", go);
		Title("SHOP", debug.shopScene);
		string[] shop = { "Btn_ShopRevives", "Btn_ShopLevels", "Btn_ShopAds", "Btn_ShopFB", "Btn_ShopTwitter", "Btn_ShopGPlus" };
		// Three buttons per row: x = -3 + 3·(i % 3) gives -3, 0, 3, and y = 2 - 3·(i / 3) gives 2
		// then -1. For example, i = 4 (Btn_ShopFB) lands at (0, -1).
		for (int i = 0; i < shop.Length; i++) Btn(shop[i], debug.shopScene, -3f + 3f * (i % 3), 2f - 3f * (i / 3), go);
		debug.leaderboardScene = Panel("LeaderboardScene", go);
		Title("LEADERBOARD", debug.leaderboardScene);
		debug.rateUsScene = Panel("RateUsScene", go);
		Title("RATE US", debug.rateUsScene);
		// The three back buttons share the name Btn_Back and the receiver, so only their parent
		// panel tells them apart.
		foreach (GameObject p in new[] { debug.shopScene, debug.leaderboardScene, debug.rateUsScene }) Btn("Btn_Back", p, -5f, 10f, go);
	}

	// The Director with its projectile pool, its saved values and the Everyplay recording buttons.
	static void DirectorScene()
	{
		Make.Camera("Main Camera");
		// The Scenes/OJGameScene/Foreground chain is built before the Director is added, so it
		// already exists when the Director's Awake runs inside AddComponent.
		Make.Obj("Foreground", Make.Obj("OJGameScene", Make.Obj("Scenes", null, 0f, 0f), 0f, 0f), 0f, 0f);
		GameObject director = Make.Obj("Director", null, 0f, 0f);
		Director d = director.AddComponent<Director>();
		// The readout shows playerTopScore as the Director holds it each frame.
		Readout("Director", () => "top score " + d.playerTopScore);
		GameObject everyplay = Make.Obj("OEveryPlayHandler", null, 0f, 0f);
		everyplay.AddComponent<OEveryPlayHandler>();
		GameObject ui = Panel("DirectorUI", null);
		Title("RECORDING", ui);
		// The save button sends SaveProgress to the Director's object, not to the panel.
		Btn("Btn_Save", ui, 0f, 4f, director, "SaveProgress");
		string[] calls = { "startRecording", "pauseRecording", "resumeRecording", "stopRecording", "shareRecording" };
		// Five buttons at x -4, -2, 0, 2 and 4, each named Btn_ plus the method it sends to the
		// OEveryPlayHandler object.
		for (int i = 0; i < calls.Length; i++) Btn("Btn_" + calls[i], ui, -4f + 2f * i, 0f, everyplay, calls[i]);
	}
}

// Writes what its function reads into its label each frame.
class Readout : MonoBehaviour
{
	/// <summary>
	/// Set once by ComponentScenes.Readout right after the component is added, then called every
	/// frame.
	/// </summary>
	public Func<string> m_read;

	/// <summary>
	/// LateUpdate runs after every Update of the frame, so the text shows values as that frame left
	/// them. It needs a TextMesh on the same object, which Make.Label supplies.
	/// </summary>
	void LateUpdate() { GetComponent<TextMesh>().text = m_read(); }
}
