/*
 * Debug popup whose buttons adjust stored progress, show test ads, switch the character's bot mode
 * and send a test analytics event, all through shared singletons. Each button name is checked
 * independently.
 */
using UnityEngine;

public class SDebugPopup : OPopupScene
{
    public override void OnButtonUp(string buttonName)
    {
        if (buttonName == "Btn_AddRevives")
        {
            // Reads the current count and writes it back 50 higher, so 3 becomes 53.
            Singleton<ODBMgr>.Instance.setInt(ODBKeys.REVIVE_COUNT, Singleton<ODBMgr>.Instance.getInt(ODBKeys.REVIVE_COUNT) + 50);
        }
        if (buttonName == "Btn_OK")
        {
            Singleton<OGameMgr>.Instance.HidePopup();
        }
        if (buttonName == "Btn_Banner")
        {
            Singleton<OInMobiHandler>.Instance.createBannerAd();
        }
        if (buttonName == "Btn_Bot")
        {
            GameManager.instance.character.m_debugTurnerOn = true;
            Debug.Log("BOT ON : " + GameManager.instance.character.m_debugTurnerOn);
        }
        if (buttonName == "Btn_Interstitial")
        {
            Singleton<OAdMgr>.Instance.createAd(AdNetwork.CHARTBOOST);
        }
        if (buttonName == "Btn_Reset")
        {
            // Returns stored state to first-launch values: the first-open and tutorial flags are
            // reset, sound and music are on, revives go back to OGameConfig.START_REVIVES, best
            // score is 0, and the rate and like flags are cleared.
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.IS_APP_FIRST_OPEN, true);
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.SFX_ON, true);
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.MUSIC_ON, true);
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.DID_RATE_US, false);
            Singleton<ODBMgr>.Instance.setInt(ODBKeys.REVIVE_COUNT, OGameConfig.START_REVIVES);
            Singleton<ODBMgr>.Instance.setInt(ODBKeys.BEST_SCORE, 0);
            // Like flags are keyed by "ISLIKED_" plus the network's enum name.
            Singleton<ODBMgr>.Instance.setBool("ISLIKED_" + OFanNetwork.FACEBOOK.ToString(), false);
            Singleton<ODBMgr>.Instance.setBool("ISLIKED_" + OFanNetwork.GOOGLEPLUS.ToString(), false);
            Singleton<ODBMgr>.Instance.setBool("ISLIKED_" + OFanNetwork.TWITTER.ToString(), false);
            Singleton<ODBMgr>.Instance.setBool(ODBKeys.FINISH_TUTORIAL, false);
        }

        if (buttonName == "Btn_Track")
        {
            Singleton<OGAHandler>.Instance.SendEvent("Progress", "Score", "Score", 1f);
        }
    }
}
