// Stand-in for the Unity engine's Input, Touch, TouchPhase and KeyCode (engine stand-in; no engine runs here).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		/// <summary>
		/// Only these five keys exist here; their values match Unity's KeyCode, which defines many
		/// more.
		/// </summary>
		None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// The player sets the state with the setters; *Down/*Up and touch phases hold for one frame.
	public sealed class Input
	{
		static Vector3 s_mouse;
		static readonly bool[] s_buttonsSet = new bool[3], s_buttons = new bool[3], s_buttonsBefore = new bool[3];
		static readonly HashSet<KeyCode> s_keysSet = new HashSet<KeyCode>(), s_keys = new HashSet<KeyCode>(), s_keysBefore = new HashSet<KeyCode>();
		static Touch[] s_touchesSet, s_touches = new Touch[0];

		public static Vector3 mousePosition { get { return s_mouse; } }
		/// <summary>
		/// State comes only from the setters below, latched at the next frame start, never from a
		/// device as in Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return s_buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return s_buttons[button] && !s_buttonsBefore[button]; }
		public static bool GetMouseButtonUp(int button) { return !s_buttons[button] && s_buttonsBefore[button]; }
		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key) && !s_keysBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !s_keys.Contains(key) && s_keysBefore.Contains(key); }
		public static int touchCount { get { return s_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_touches[index]; }

		public static void SetMousePosition(Vector3 position) { s_mouse = position; }
		public static void SetMouseButton(int button, bool down) { s_buttonsSet[button] = down; }
		public static void SetKey(KeyCode key, bool down) { if (down) s_keysSet.Add(key); else s_keysSet.Remove(key); }
		// Used from the next frame on: each as given for that frame, then Began/Moved become Stationary and Ended/Canceled go.
		public static void SetTouches(params Touch[] touches) { s_touchesSet = (Touch[])touches.Clone(); }

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++)
			{
				s_buttonsBefore[i] = s_buttons[i];
				s_buttons[i] = s_buttonsSet[i];
			}
			s_keysBefore.Clear();
			s_keysBefore.UnionWith(s_keys);
			s_keys.Clear();
			s_keys.UnionWith(s_keysSet);
			if (s_touchesSet != null)
			{
				s_touches = s_touchesSet;
				s_touchesSet = null;
			}
		}

		internal static void EndFrame()
		{
			List<Touch> next = new List<Touch>();
			foreach (Touch t in s_touches)
			{
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
				Touch n = t;
				n.phase = TouchPhase.Stationary;
				next.Add(n);
			}
			s_touches = next.ToArray();
		}

		internal static void Reset()
		{
			s_mouse = new Vector3(0f, 0f, 0f);
			for (int i = 0; i < 3; i++) s_buttonsSet[i] = s_buttons[i] = s_buttonsBefore[i] = false;
			s_keysSet.Clear();
			s_keys.Clear();
			s_keysBefore.Clear();
			s_touchesSet = null;
			s_touches = new Touch[0];
		}
	}
}
