// Stand-in for the engine's player (no engine runs here). The console: boots a scene (default SHome), then runs one typed command a line until quit or end of input.
using System;

static class Program
{
	static void Main(string[] args)
	{
		Console.Write(GamePlayer.Boot(args.Length > 0 ? args[0] : "SHome"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "") continue;
			if (line == "quit") break;
			Console.WriteLine("> " + line);
			Console.Write(GamePlayer.Do(line));
			if (UnityEngine.Application.quitRequested) break;
		}
		// The player quits: the engine destroys every object.
		GamePlayer.Do("quit");
	}
}
