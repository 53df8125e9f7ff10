// Stand-in for the Google Analytics plug-in: each call is printed and each event kept.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleAnalytics
{
	public static readonly List<string> Events = new List<string>();

	public static void StartTracker(string trackingId)
	{
		Debug.Log("GA: tracker " + trackingId);
	}

	public static void LogEvent(string category, string action, string label, float value)
	{
		string sent = category + "/" + action + "/" + label + "/" + value;
		Events.Add(sent);
		Debug.Log("GA: event " + sent);
	}
}
