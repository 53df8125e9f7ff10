/*
 * Holds the sprites and labels for one leaderboard row, and the serializable record of one score:
 * which leaderboard, whose profile and the value.
 */
using UnityEngine;
using System;

public class OLeaderboardEntryUI : MonoBehaviour { 
	public SpriteRenderer m_background;
	public SpriteRenderer m_facebookPic;
	public OBasicLabel m_rankingLabel;
	public OBasicLabel m_nameLabel;
	public OBasicLabel m_scoreLabel;
}

[Serializable]
public class OLeaderboardEntry
{
	public string leaderboardName;
	public OFBProfile profile;
	
	public float score;
	
	public OLeaderboardEntry(string leaderboardName, float score, OFBProfile profile)
	{
		this.leaderboardName = leaderboardName;
		this.profile = profile;
		this.score = score;
	}
}
