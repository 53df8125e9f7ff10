using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Every test drives the one engine stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Fresh
{
	// The remote config the tests' server hands out: the shipped one with another video reward and a float.
	public const int SERVED_REWARDS_VIDEO = 7;

	// Every HTTP GET of the run goes to the remote config stand-in, as http_proxy sends it in a run.
	static Fresh()
	{
		string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "RemoteConfig.txt"));
		text = text.Replace("REWARDS_VIDEO\t5", "REWARDS_VIDEO\t" + SERVED_REWARDS_VIDEO) + "\nBANNER_SCALE\t1.5\tfloat";
		TcpListener server = RemoteConfigServer.Serve(0, text);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
	}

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

	// What the console shows while run runs.
	public static string Logged(Action run)
	{
		StringWriter log = new StringWriter();
		TextWriter was = Console.Out;
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(was); }
		return log.ToString();
	}

	// One player command: its log lines, then the screen print.
	public static string Do(string command)
	{
		return Logged(() => Console.Write(GamePlayer.Do(command)));
	}
}
