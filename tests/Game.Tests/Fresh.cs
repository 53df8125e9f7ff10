using System;
using System.IO;
using UnityEngine;
using Xunit;

// Every test drives the one engine stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Fresh
{
	// A clean engine with an empty prefs folder of its own; returns that folder.
	public static string Start()
	{
		EngineHost.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = dir;
		PlayerPrefs.Reload();
		Time.timeScale = 1f;
		return dir;
	}

	// A restart of the game on the same prefs folder.
	public static void Restart()
	{
		EngineHost.Reset();
		PlayerPrefs.Reload();
	}
}
