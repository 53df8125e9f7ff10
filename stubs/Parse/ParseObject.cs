// Stand-in for the Parse SDK's ParseObject (the game's server): objects are kept per class in a file beside the player prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
		Dictionary<string, object> m_values = new Dictionary<string, object>();

		public ParseObject(string className)
		{
			ClassName = className;
		}

		public string ClassName { get; private set; }
		public string ObjectId { get; private set; }

		public object this[string key]
		{
			get { return m_values[key]; }
			set { m_values[key] = value; }
		}

		public bool ContainsKey(string key)
		{
			return m_values.ContainsKey(key);
		}

		public bool TryGetValue<T>(string key, out T result)
		{
			object value;
			if (m_values.TryGetValue(key, out value) && value is T)
			{
				result = (T)value;
				return true;
			}
			result = default(T);
			return false;
		}

		// Writes this object into its class's file; a new object gets its id here.
		public void Save()
		{
			Dictionary<string, Dictionary<string, string>> stored = Load(ClassName);
			if (ObjectId == null)
				ObjectId = Guid.NewGuid().ToString("N").Substring(0, 10);
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> pair in m_values)
				fields[pair.Key] = Encode(pair.Value);
			stored[ObjectId] = fields;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(PathOf(ClassName), JsonSerializer.Serialize(stored));
			Debug.Log("Parse: saved " + ClassName + " " + ObjectId + " (" + m_values.Count + " keys)");
		}

		// The first saved object of the class whose key holds value, or null.
		public static ParseObject FindByKey(string className, string key, object value)
		{
			foreach (KeyValuePair<string, Dictionary<string, string>> stored in Load(className))
			{
				ParseObject obj = new ParseObject(className);
				obj.ObjectId = stored.Key;
				foreach (KeyValuePair<string, string> field in stored.Value)
					obj.m_values[field.Key] = Decode(field.Value);
				object found;
				if (obj.m_values.TryGetValue(key, out found) && Equals(found, value))
					return obj;
			}
			return null;
		}

		static string PathOf(string className)
		{
			return Path.Combine(Application.persistentDataPath, "Parse_" + className + ".json");
		}

		static Dictionary<string, Dictionary<string, string>> Load(string className)
		{
			string path = PathOf(className);
			if (!File.Exists(path))
				return new Dictionary<string, Dictionary<string, string>>();
			return JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path));
		}

		// A value is kept as text behind a letter for its type: i int, f float, b bool, d date, s text.
		static string Encode(object value)
		{
			if (value is int) return "i" + ((int)value).ToString(CultureInfo.InvariantCulture);
			if (value is float) return "f" + ((float)value).ToString("R", CultureInfo.InvariantCulture);
			if (value is bool) return "b" + value;
			if (value is DateTime) return "d" + ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			return "s" + value;
		}

		static object Decode(string text)
		{
			string value = text.Substring(1);
			switch (text[0])
			{
				case 'i': return int.Parse(value, CultureInfo.InvariantCulture);
				case 'f': return float.Parse(value, CultureInfo.InvariantCulture);
				case 'b': return bool.Parse(value);
				case 'd': return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			}
			return value;
		}
	}
}
