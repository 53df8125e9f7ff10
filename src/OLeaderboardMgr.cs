using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the leaderboards of OLeaderboardKeys by name. Scores wait until
/// updateScoreToServerAndGameCenter sends them under the Facebook user to the game server and the
/// game service; loadFBLeaderboards fills every leaderboard's entries (user id to
/// OLeaderboardEntry) from the game service.
/// </summary>
public class OLeaderboardMgr : Singleton<OLeaderboardMgr>
{
	private Hashtable m_leaderboardsDict;
	private Hashtable m_scoresToUpload;
	
	private void Awake()
	{
		initMgr();
	}
	
	private void initMgr()
	{
		m_leaderboardsDict = new Hashtable();
		m_scoresToUpload = new Hashtable();
		
		foreach(OLeaderboard leaderboard in OLeaderboardKeys.getLeaderboardKeys())
		{
			m_leaderboardsDict[leaderboard.name] = leaderboard;
		}
	}
	
	/// <summary>
	/// A name missing from OLeaderboardKeys gets a leaderboard of its own, with the name as its ids.
	/// </summary>
	private OLeaderboard getLeaderboard(string leaderboardName)
	{
		if(!m_leaderboardsDict.ContainsKey(leaderboardName))
		{
			m_leaderboardsDict.Add(leaderboardName, new OLeaderboard(leaderboardName, leaderboardName, leaderboardName, leaderboardName));
		}
		return (OLeaderboard) m_leaderboardsDict[leaderboardName];
	}
	
	/// <summary>
	/// Only queues the score; a later score for the same leaderboard replaces it.
	/// </summary>
	public void updateScore(string leaderboardName, float score)
	{
		getLeaderboard(leaderboardName);
		m_scoresToUpload[leaderboardName] = score;
	}
	
	public void updateScoreToServerAndGameCenter()
	{
		if(!OFBHandler.Instance.isFBLogin())
		{
			OLogMgr.Instance.logWarning("Must Login to Facebook for Leaderboards");
			return;
		}
		
		// The game server keeps the user's scores in one object of the class LEADERBOARD.
		OParseHandler.Instance.saveObject("LEADERBOARD", m_scoresToUpload);
		string fbUserID = ODBMgr.Instance.getString("FB_USERID", "NOFB");
		foreach(string leaderboardName in m_scoresToUpload.Keys)
		{
			// Sends the idAndroid value for every platform, as OAchievementMgr does.
			OLeaderboard leaderboard = getLeaderboard(leaderboardName);
			OGameCenterHandler.Instance.submitScore(leaderboard.idAndroid, fbUserID, OFBHandler.Instance.getFBUserName(), (float) m_scoresToUpload[leaderboardName]);
		}
		m_scoresToUpload.Clear();
	}
	
	public void loadFBLeaderboards()
	{
		if(!OFBHandler.Instance.isFBLogin())
		{
			OLogMgr.Instance.logWarning("Must Login to Facebook for Leaderboards");
			return;
		}
		
		foreach(OLeaderboard leaderboard in m_leaderboardsDict.Values)
		{
			leaderboard.entries.Clear();
			foreach(GameServices.Score score in OGameCenterHandler.Instance.loadScores(leaderboard.idAndroid))
			{
				leaderboard.entries[score.playerId] = new OLeaderboardEntry(leaderboard.name, score.value, new OFBProfile(score.playerId, score.playerName));
			}
		}
	}
	
	public Hashtable getLeaderboardEntries(string leaderboardName)
	{
		return getLeaderboard(leaderboardName).entries;
	}
}
