// Stand-in for the game-centre / game-services service (leaderboards and achievements): each call is printed; each player's best score a leaderboard and each achievement's progress are kept for the run.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ReportScore replaces a player's stored entry only for a strictly higher score, so an equal or
/// lower score also keeps the old name; LoadScores returns a new list sorted highest first.
/// </summary>
public static class GameServices
{
	public class Score
	{
		public string playerId;
		public string playerName;
		public float value;
	}

	static Dictionary<string, Dictionary<string, Score>> s_scores = new Dictionary<string, Dictionary<string, Score>>();
	public static readonly Dictionary<string, float> Achievements = new Dictionary<string, float>();

	public static void ReportScore(string leaderboardId, string playerId, string playerName, float score)
	{
		Debug.Log("GameServices: score " + score + " by " + playerName + " to " + leaderboardId);
		if (!s_scores.ContainsKey(leaderboardId))
			s_scores[leaderboardId] = new Dictionary<string, Score>();
		Score best;
		if (!s_scores[leaderboardId].TryGetValue(playerId, out best) || best.value < score)
			s_scores[leaderboardId][playerId] = new Score { playerId = playerId, playerName = playerName, value = score };
	}

	// Best first.
	public static List<Score> LoadScores(string leaderboardId)
	{
		List<Score> scores = new List<Score>();
		if (s_scores.ContainsKey(leaderboardId))
			scores.AddRange(s_scores[leaderboardId].Values);
		scores.Sort(delegate(Score a, Score b) { return b.value.CompareTo(a.value); });
		Debug.Log("GameServices: " + scores.Count + " scores from " + leaderboardId);
		return scores;
	}

	public static void ReportProgress(string achievementId, float percent)
	{
		Achievements[achievementId] = percent;
		Debug.Log("GameServices: achievement " + achievementId + " " + percent + "%");
	}

	public static void ShowAchievementsUI()
	{
		Debug.Log("GameServices: achievements shown (" + Achievements.Count + ")");
		foreach (KeyValuePair<string, float> achievement in Achievements)
			Debug.Log("  " + achievement.Key + " " + achievement.Value + "%");
	}
}
