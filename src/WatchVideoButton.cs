/*
 * Requests an incentivized video ad from the Vungle network through OAdMgr.
 */
using UnityEngine;

public class WatchVideoButton : MonoBehaviour
{
    void watchVideo()
    {
        Singleton<OAdMgr>.Instance.createIncentivizedAd(AdNetwork.VUNGLE);
    }
}
