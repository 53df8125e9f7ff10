using UnityEngine;

/// <summary>
/// Takes the player's star rating and sends them to the store page to leave it.
/// </summary>
public class ORateUsHandler : Singleton<ORateUsHandler>
{
	public void rate(int stars)
	{
		OLogMgr.Instance.logInfo("RateUs " + stars + " stars");
		Application.OpenURL(OGameConfig.APP_URL_ANDROID);
	}
}
