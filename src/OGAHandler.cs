using UnityEngine;

/// <summary>
/// Google Analytics events, tracked under the Android id.
/// </summary>
public class OGAHandler : Singleton<OGAHandler>
{
	public void InitMgr()
	{
		GoogleAnalytics.StartTracker(OGameConfig.GA_ANDROID);
	}
	
	public void SendEvent(string category, string action, string label, float value)
	{
		GoogleAnalytics.LogEvent(category, action, label, value);
	}
}
