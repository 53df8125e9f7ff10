/*
 * Sends the showAnalyticsScene event through the analytics manager when the scene starts.
 * sendEvent sends a fixed event named sendEvent.
 */
using UnityEngine;

public class AnalyticsTest : MonoBehaviour
{
	//-------------------------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		Singleton<OAnalyticsMgr>.Instance.SendEvent("showAnalyticsScene");
	}
	
	//-------------------------------------------------------------------------------
	private void sendEvent()
	{
		Singleton<OAnalyticsMgr>.Instance.SendEvent("sendEvent");
	}
}
