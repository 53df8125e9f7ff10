// Builder helpers: plain objects with blank placeholder art and sound, buttons and labels.
using UnityEngine;

static class Make
{
	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent, or world
	/// coordinates when parent is null; z is always 0.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	public static Sprite Sprite(string name)
	{
		// Each call makes a fresh 100x100 texture. With the full rect, a centre pivot and 100
		// pixels per unit, the sprite spans one world unit square. Nothing is shared between
		// calls.
		Sprite s = UnityEngine.Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
		s.name = name;
		return s;
	}

	/// <summary>
	/// An AudioClip that carries only a name.
	/// </summary>
	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static SpriteRenderer Art(string name, GameObject parent, float x, float y)
	{
		SpriteRenderer sr = Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
		sr.sprite = Sprite(name);
		return sr;
	}

	// A trigger box on blank art (walls, markers, stars).
	public static GameObject Box(string name, GameObject parent, float x, float y)
	{
		GameObject go = Art(name, parent, x, y).gameObject;
		// The collider is a trigger, so these boxes report overlaps without physical contact.
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	// Popup buttons and labels take the next free cell of a grid, so no two overlap.
	static Vector2 Slot(GameObject parent)
	{
		// n counts every child already present, including explicitly placed ones and popup
		// backgrounds. The grid has four columns 3 units apart from x -4.5, and rows 2 units down
		// from y 6; for example, n = 5 gives (-1.5, 4).
		int n = parent.transform.childCount;
		return new Vector2(-4.5f + (n % 4) * 3f, 6f - (n / 4) * 2f);
	}

	public static T Button<T>(string name, GameObject parent, float x, float y) where T : OButton
	{
		GameObject go = Box(name, parent, x, y);
		T b = go.AddComponent<T>();
		// Every button gets the button click clip; toggles also get name_On and name_Off sprites.
		b.m_buttonAudio = Clip("button");
		OButtonToggle t = b as OButtonToggle;
		if (t != null)
		{
			t.m_spriteOn = Sprite(name + "_On");
			t.m_spriteOff = Sprite(name + "_Off");
		}
		return b;
	}

	public static OButton Button(string name, GameObject parent, float x, float y) { return Button<OButton>(name, parent, x, y); }

	/// <summary>
	/// Slot is read before the button exists, so the new button takes the cell of the current child
	/// count.
	/// </summary>
	public static OButton Button(string name, GameObject parent) { Vector2 p = Slot(parent); return Button(name, parent, p.x, p.y); }

	public static OButtonToggle Toggle(string name, GameObject parent) { Vector2 p = Slot(parent); return Button<OButtonToggle>(name, parent, p.x, p.y); }

	/// <summary>
	/// Buttons are made in order, each one raising the child count, so they take consecutive cells.
	/// </summary>
	public static void Buttons(GameObject parent, params string[] names) { foreach (string n in names) Button(n, parent); }

	public static T Label<T>(string name, GameObject parent, float x, float y, string text) where T : OLabel
	{
		GameObject go = Obj(name, parent, x, y);
		// The MeshRenderer and the TextMesh, with its text already set, exist before T is added,
		// so T's Awake finds both.
		go.AddComponent<MeshRenderer>();
		go.AddComponent<TextMesh>().text = text;
		return go.AddComponent<T>();
	}

	public static OLabel Label(string name, GameObject parent, float x, float y, string text = "") { return Label<OLabel>(name, parent, x, y, text); }

	public static T Label<T>(string name, GameObject parent, string text = "") where T : OLabel { Vector2 p = Slot(parent); return Label<T>(name, parent, p.x, p.y, text); }

	public static OLabel Label(string name, GameObject parent, string text = "") { return Label<OLabel>(name, parent, text); }

	/// <summary>
	/// Makes a slotted OLabel and returns its TextMesh, for scripts that hold text meshes directly.
	/// </summary>
	public static TextMesh Text(string name, GameObject parent) { return Label(name, parent).GetComponent<TextMesh>(); }

	public static T Popup<T>(string name, GameObject parent) where T : OPopupScene
	{
		// The background art is added first, so it is child 0 and slotted content starts at cell
		// 1.
		GameObject go = Obj(name, parent, 0f, 0f);
		Art(name + "_Bg", go, 0f, 0f);
		return go.AddComponent<T>();
	}

	public static GameObject Hidden(GameObject go)
	{
		// Returns the object it deactivated, so building and hiding fit in one expression.
		go.SetActive(false);
		return go;
	}

	// The runner: sprite with animator, a polygon collider child tagged CharCollider, side colliders, rigidbody, particles, sprites.
	public static Character Runner(GameObject parent)
	{
		// The runner starts at (0, 2) in its parent, the same height as the StartMarker the scenes
		// create.
		GameObject go = Obj("Character", parent, 0f, 2f);
		go.AddComponent<Rigidbody2D>();
		Character ch = go.AddComponent<Character>();
		ch.sprite = Art("CharSprite", go, 0f, 0f);
		ch.sprite.gameObject.AddComponent<Animator>();
		GameObject col = Obj("CharCollider", go, 0f, 0f);
		// Unity throws if the CharCollider tag is not defined among the project's tags.
		col.tag = "CharCollider";
		col.AddComponent<PolygonCollider2D>().isTrigger = true;
		col.AddComponent<CharCollider>();
		// The side colliders sit 0.4 units left and right of the runner's centre.
		ch.sideCollider1 = Box("SideCollider1", go, -0.4f, 0f).AddComponent<CharSideCollider>();
		ch.sideCollider2 = Box("SideCollider2", go, 0.4f, 0f).AddComponent<CharSideCollider>();
		// Five placeholder sprites, Char0 to Char4.
		for (int i = 0; i < 5; i++) ch.m_charSpriteList.Add(Sprite("Char" + i));
		ch.m_footstepObject = Obj("Footsteps", go, 0f, -0.5f);
		ch.m_deathObject = Obj("DeathParticles", go, 0f, 0f);
		ch.m_speedObject = Obj("SpeedParticles", go, 0f, 0f);
		foreach (GameObject p in new[] { ch.m_footstepObject, ch.m_deathObject, ch.m_speedObject }) p.AddComponent<ParticleSystem>();
		return ch;
	}

	public static Camera Camera(string name)
	{
		GameObject go = Obj(name, null, 0f, 0f);
		// The camera is moved to z -10 after Obj set its local position, and is tagged MainCamera,
		// which Camera.main looks up (the CameraAdjuster readout relies on it).
		go.transform.position = new Vector3(0f, 0f, -10f);
		go.tag = "MainCamera";
		Camera cam = go.AddComponent<Camera>();
		cam.orthographicSize = OGameMgr.CAMERA_SIZE;
		return cam;
	}

	public static AudioManager Audio()
	{
		AudioManager a = Obj("AudioManager", null, 0f, 0f).AddComponent<AudioManager>();
		// Two separate AudioSources on the same object, one for audioSource and one for
		// audioSourceBGM.
		a.audioSource = a.gameObject.AddComponent<AudioSource>();
		a.audioSourceBGM = a.gameObject.AddComponent<AudioSource>();
		a.stepClip = Clip("step");
		a.backHomeQuitPauseClip = Clip("backHomeQuitPause");
		a.buttonPressClip = Clip("buttonPress");
		a.waypointClip = Clip("waypoint");
		a.passClip = Clip("pass");
		a.nextLevelClip = Clip("nextLevel");
		a.m_bgmClip = Clip("bgm");
		// The impact list gets two clips and the electrocute list gets one.
		a.impactClipsList.Add(Clip("impact1"));
		a.impactClipsList.Add(Clip("impact2"));
		a.electrocuteClipsList.Add(Clip("electrocute"));
		return a;
	}
}
