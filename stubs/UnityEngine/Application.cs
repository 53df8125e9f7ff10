// Stand-in for the Unity engine's Application and RuntimePlatform (engine stand-in; no engine runs here).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public sealed class Application
	{
		// A desktop player: a tap is a mouse click. Settable for tests (stand-in only).
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate { get; set; } = -1;
		// Settable (stand-in only): the folder of the PlayerPrefs file.
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-standin-data");

		// The load happens at the end of the frame; an unknown name is logged and nothing loads.
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return EngineHost.RequestLoad(levelName); }

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); quitRequested = true; }

		// Stand-in only: the player ends once the game has asked to quit.
		public static bool quitRequested { get; internal set; }
	}
}
