using UnityEngine;

/// <summary>
/// Reward points: each network gives a fixed amount from OGameConfig and the total is kept in
/// ODBMgr. Every reward, including a finished Vungle incentive video, calls the registered
/// callback so the screen can refresh.
/// </summary>
public class ORewardsHandler : Singleton<ORewardsHandler>
{
	private const string REWARD_POINTS = "REWARD_POINTS";
	
	private System.Action m_rewardsCallback;
	
	void OnEnable()
	{
		OVungleHandler.DidGetIncentive += onVideoIncentive;
	}
	
	void OnDisable()
	{
		OVungleHandler.DidGetIncentive -= onVideoIncentive;
	}
	
	private void onVideoIncentive()
	{
		getReward(ORewardNetwork.VUNGLE.ToString());
	}
	
	public void setRewardsCallback(System.Action callback)
	{
		m_rewardsCallback = callback;
	}
	
	/// <summary>
	/// Tapjoy's offer wall sets its own amounts, so it has no fixed value here and gives 0.
	/// </summary>
	public int getPointForRewardNetwork(ORewardNetwork network)
	{
		switch(network)
		{
			case ORewardNetwork.FACEBOOK:
				return OGameConfig.FACEBOOK_REWARDS_VALUE;
			case ORewardNetwork.TWITTER:
				return OGameConfig.TWITTER_REWARDS_VALUE;
			case ORewardNetwork.GOOGLEPLUS:
				return OGameConfig.GOOGLE_REWARDS_VALUE;
			case ORewardNetwork.VUNGLE:
				return OGameConfig.WATCH_REWARDS_VALUE;
		}
		return 0;
	}
	
	/// <summary>
	/// key is an ORewardNetwork name, e.g. "FACEBOOK" (an OFanNetwork name works too).
	/// </summary>
	public void getReward(string key)
	{
		ORewardNetwork network = (ORewardNetwork) System.Enum.Parse(typeof(ORewardNetwork), key);
		Singleton<ODBMgr>.Instance.setInt(REWARD_POINTS, getTotalPoints() + getPointForRewardNetwork(network));
		
		if(m_rewardsCallback != null)
		{
			m_rewardsCallback();
		}
	}
	
	public int getTotalPoints()
	{
		return Singleton<ODBMgr>.Instance.getInt(REWARD_POINTS, 0);
	}
}
