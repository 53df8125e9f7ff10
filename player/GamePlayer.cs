// Stand-in for the engine's player (no engine runs here). The driver: the scene and prefab registry, Boot, the typed commands and the screen print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class GamePlayer
{
	// Scenes by the name the code loads them by.
	public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
	{
		{ "SHome", MainScenes.BuildSHome },
		{ "SGameScene", MainScenes.BuildSGameScene },
	};

	// Prefabs by Resources path; each builder fills the prefab root it is given.
	public static readonly Dictionary<string, Action<GameObject>> Prefabs = Chunks.Registry();

	static GamePlayer()
	{
		MenuScenes.Register(Scenes, Prefabs);
		StageScenes.Register(Scenes, Prefabs);
		ServiceScenes.Register(Scenes, Prefabs);
		ComponentScenes.Register(Scenes, Prefabs);
	}

	static string s_before;

	// Registers the scenes and prefabs on a clean engine, loads the scene and runs a frame.
	public static string Boot(string scene)
	{
		EngineHost.Reset();
		foreach (KeyValuePair<string, Action> s in Scenes) EngineHost.RegisterScene(s.Key, s.Value);
		EngineHost.Build(() =>
		{
			foreach (KeyValuePair<string, Action<GameObject>> p in Prefabs)
				p.Value(EngineHost.CreatePrefab(p.Key, p.Key.Substring(p.Key.LastIndexOf('/') + 1)));
		});
		GameObject watch = new GameObject("PlayerWatch");
		UnityEngine.Object.DontDestroyOnLoad(watch);
		watch.AddComponent<PopupWatch>();
		PopupWatch.Seen.Clear();
		s_before = null;
		EngineHost.LoadScene(scene);
		EngineHost.Step();
		return Print();
	}

	// One command: press NAME, drag NAME TO_NAME, touch NAME, finger SECONDS, key NAME, wait SECONDS, quit. Returns the screen print.
	public static string Do(string command)
	{
		string[] parts = command.Trim().Split(new[] { ' ' }, 2);
		string verb = parts[0], arg = parts.Length > 1 ? parts[1].Trim() : "";
		string note = "";
		PopupWatch.Seen.Clear();
		OPopupScene before = Popup();
		s_before = before != null ? before.name : null;
		KeyCode key;
		double seconds;
		if (verb == "quit") { EngineHost.Quit(); return ""; }
		if (verb == "press") note = Press(arg);
		else if (verb == "drag") note = Drag(arg);
		else if (verb == "touch") note = Touch(arg);
		else if (verb == "key" && Enum.TryParse(arg, true, out key))
		{
			Input.SetKey(key, true);
			EngineHost.Step();
			Input.SetKey(key, false);
			EngineHost.Step();
		}
		else if (verb == "finger" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// A finger down on the screen's lower left corner, held that long, then lifted.
			Input.SetTouches(new UnityEngine.Touch { phase = TouchPhase.Began });
			for (int i = 0; i < (int)Math.Round(seconds * 60); i++) EngineHost.Step();
			Input.SetTouches(new UnityEngine.Touch { phase = TouchPhase.Ended });
			EngineHost.Step();
		}
		else if (verb == "wait" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			for (int i = 0; i < (int)Math.Round(seconds * 60); i++) EngineHost.Step();
		}
		else note = "unknown command: " + command + "\n";
		return note + Print();
	}

	// A tap through the camera and the 2D raycast: button down for one frame, up the next, then one more frame.
	static string Press(string name)
	{
		GameObject go = Find(name);
		if (go == null) return "no visible object " + name + "\n";
		if (Camera.main == null) return "no camera\n";
		Input.SetMousePosition(Camera.main.WorldToScreenPoint(go.transform.position));
		Input.SetMouseButton(0, true);
		EngineHost.Step();
		Input.SetMouseButton(0, false);
		EngineHost.Step();
		EngineHost.Step();
		return "";
	}

	// A drag: button down on the first object, ten frames moving to where the second one is, then up there.
	static string Drag(string arg)
	{
		string[] names = arg.Split(' ');
		GameObject from = Find(names[0]), to = names.Length > 1 ? Find(names[1]) : null;
		if (from == null || to == null) return "no visible objects " + arg + "\n";
		Vector3 a = Camera.main.WorldToScreenPoint(from.transform.position), b = Camera.main.WorldToScreenPoint(to.transform.position);
		Input.SetMousePosition(a);
		Input.SetMouseButton(0, true);
		for (int i = 1; i <= 10; i++)
		{
			EngineHost.Step();
			Input.SetMousePosition(Vector3.Lerp(a, b, i / 10f));
		}
		EngineHost.Step();
		Input.SetMouseButton(0, false);
		EngineHost.Step();
		EngineHost.Step();
		return "";
	}

	// The character's active collider (tagged CharCollider) meets the named object's collider.
	static string Touch(string name)
	{
		GameObject go = Find(name), ch = GameObject.FindWithTag("CharCollider");
		if (go == null || go.GetComponent<Collider2D>() == null) return "no visible collider " + name + "\n";
		if (ch == null) return "no character collider\n";
		EngineHost.Touch(ch.GetComponent<Collider2D>(), go.GetComponent<Collider2D>());
		EngineHost.Step();
		return "";
	}

	// The visible object of that name, preferring one inside the open popup.
	static GameObject Find(string name)
	{
		OPopupScene popup = Popup();
		GameObject first = null;
		foreach (GameObject go in EngineHost.SceneObjects)
		{
			if (go.name != name || !go.activeInHierarchy) continue;
			for (Transform t = go.transform; popup != null && t != null; t = t.parent)
				if (t == popup.transform) return go;
			if (first == null) first = go;
		}
		return first;
	}

	internal static OPopupScene Popup()
	{
		OGameMgr mgr = UnityEngine.Object.FindObjectOfType<OGameMgr>();
		return mgr != null ? mgr.GetCurrentGameScene() as OPopupScene : null;
	}

	// The loaded scene, popups opened and closed again during the command, the open popup and the text of each visible label.
	public static string Print()
	{
		OPopupScene popup = Popup();
		StringBuilder sb = new StringBuilder();
		sb.Append("scene: ").Append(EngineHost.LoadedScene).Append('\n');
		foreach (string seen in PopupWatch.Seen)
			if (seen != s_before && (popup == null || seen != popup.name)) sb.Append("popup seen: ").Append(seen).Append('\n');
		sb.Append("popup: ").Append(popup != null ? popup.name : "none").Append('\n');
		foreach (GameObject go in EngineHost.SceneObjects)
		{
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null && go.activeInHierarchy && text.text != "") sb.Append("label ").Append(go.name).Append(": ").Append(text.text).Append('\n');
			else if (go.activeInHierarchy && Glyphs(go) != "") sb.Append("label ").Append(go.name).Append(": ").Append(Glyphs(go)).Append('\n');
		}
		return sb.ToString();
	}

	// The text of a sprite-font label (OGUIHelper): children named by their character, each showing the sprite named by its code.
	static string Glyphs(GameObject go)
	{
		string s = "";
		foreach (Transform t in go.transform)
		{
			SpriteRenderer r = t.GetComponent<SpriteRenderer>();
			if (t.name.Length != 1 || r == null || r.sprite == null || r.sprite.name != ((int)t.name[0]).ToString()) return "";
			s += t.name;
		}
		return s;
	}
}
