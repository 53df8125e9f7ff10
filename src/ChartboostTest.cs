/*
 * Logs a message and then requests a CHARTBOOST ad each time showAd is called. Start does nothing.
 */
using UnityEngine;

public class ChartboostTest : MonoBehaviour
{
	//---------------------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
	
	}

	//---------------------------------------------------------------------------
	public void showAd()
	{
		Singleton<OLogMgr>.Instance.logInfo("ChartboostTest showAd");
		Singleton<OAdMgr>.Instance.createAd(AdNetwork.CHARTBOOST);
	}
}
