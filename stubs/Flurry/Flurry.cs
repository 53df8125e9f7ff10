// Stand-in for the Flurry analytics SDK: each event is printed and kept.
using System.Collections.Generic;
using UnityEngine;

public static class Flurry
{
	public static readonly List<string> Events = new List<string>();

	public static void LogEvent(string eventName)
	{
		Events.Add(eventName);
		Debug.Log("Flurry: event " + eventName);
	}
}
