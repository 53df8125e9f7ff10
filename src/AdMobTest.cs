/*
 * Creates the ADMOB ad when this object starts and removes it when the object is destroyed.
 */
using UnityEngine;

public class AdMobTest : MonoBehaviour
{
	//---------------------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		Singleton<OAdMgr>.Instance.createAd(AdNetwork.ADMOB);
	}

	void OnDestroy()
	{
	 	Singleton<OAdMgr>.Instance.removeAd(AdNetwork.ADMOB);
	}
}
