using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The platform's game service: achievements for OAchievementMgr, scores for OLeaderboardMgr.
/// </summary>
public class OGameCenterHandler : Singleton<OGameCenterHandler>
{
	public void achievementUnlocked(string achievementId, float percentage)
	{
		GameServices.ReportProgress(achievementId, percentage);
	}
	
	public void showAchievementsUI()
	{
		GameServices.ShowAchievementsUI();
	}
	
	public void submitScore(string leaderboardId, string userID, string userName, float score)
	{
		GameServices.ReportScore(leaderboardId, userID, userName, score);
	}
	
	/// <summary>
	/// Each player's best score on the leaderboard, best first.
	/// </summary>
	public List<GameServices.Score> loadScores(string leaderboardId)
	{
		return GameServices.LoadScores(leaderboardId);
	}
}
