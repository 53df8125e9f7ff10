/*
 * Builds the fixed set of five stage leaderboards, each with an internal name, a display name and
 * separate iOS and Android IDs.
 */
using UnityEngine;
using System.Collections;

public class OLeaderboardKeys
{
	public static ArrayList getLeaderboardKeys()
	{
		// A new list and new OLeaderboard objects are built on each call, so callers never share
		// entries tables.
		ArrayList leaderboards = new ArrayList();
		
		leaderboards.Add(new OLeaderboard("Stage1", "Stage 1", "YOUR_IOS_LEADERBOARD_ID", "YOUR_ANDROID_LEADERBOARD_ID"));
		leaderboards.Add(new OLeaderboard("Stage2", "Stage 2", "YOUR_IOS_LEADERBOARD_ID", "YOUR_ANDROID_LEADERBOARD_ID"));
		leaderboards.Add(new OLeaderboard("Stage3", "Stage 3", "YOUR_IOS_LEADERBOARD_ID", "YOUR_ANDROID_LEADERBOARD_ID"));
		leaderboards.Add(new OLeaderboard("Stage4", "Stage 4", "YOUR_IOS_LEADERBOARD_ID", "YOUR_ANDROID_LEADERBOARD_ID"));
		leaderboards.Add(new OLeaderboard("Stage5", "Stage 5", "YOUR_IOS_LEADERBOARD_ID", "YOUR_ANDROID_LEADERBOARD_ID"));

		return leaderboards;
	}
}

[System.Serializable]
public class OLeaderboard
{
	public string idIOS;
	public string idAndroid;
	
	public string name;
	public string displayName;
	
	public Hashtable entries;
	
	public OLeaderboard(string name, string displayName, string idIOS, string idAndroid)
	{
		this.name = name;
		this.displayName = displayName;
		this.idIOS = idIOS;
		this.idAndroid = idAndroid;
		
		// Each leaderboard starts with an empty entries table.
		entries = new Hashtable();
		
	}
}
