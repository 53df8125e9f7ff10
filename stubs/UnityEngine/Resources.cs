// Stand-in for the Unity engine's Resources and TextAsset (engine stand-in; no engine runs here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public sealed class Resources
	{
		static readonly Dictionary<string, TextAsset> s_texts = new Dictionary<string, TextAsset>();

		// A prefab registered by EngineHost.CreatePrefab, else the text file Resources/<path>.<any extension>
		// beside the program; null when there is neither.
		public static Object Load(string path)
		{
			GameObject prefab;
			if (EngineHost.s_prefabs.TryGetValue(path, out prefab) && prefab) return prefab;
			TextAsset asset;
			if (s_texts.TryGetValue(path, out asset)) return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				if (file.EndsWith(".meta") || Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path)) continue;
				asset = new TextAsset { text = File.ReadAllText(file), name = Path.GetFileName(path) };
				s_texts[path] = asset;
				return asset;
			}
			return null;
		}
	}
}
