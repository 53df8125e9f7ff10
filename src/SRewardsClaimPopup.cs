/*
 * Credits a pending revive reward. On enable it adds SRewardsPopup's shared pending amount to the
 * stored revive count, shows that amount and clears it, so showing the popup again without a new
 * reward adds nothing.
 */
using UnityEngine;

public class SRewardsClaimPopup : OPopupScene {


	public OLabelCountUp m_label;

	void OnEnable()
	{
		int reviveCount = Singleton<ODBMgr>.Instance.getInt(ODBKeys.REVIVE_COUNT) + SRewardsPopup.m_reviveToReward;

		m_label.UpdateLabel(""+SRewardsPopup.m_reviveToReward);
		Singleton<ODBMgr>.Instance.setInt(ODBKeys.REVIVE_COUNT,reviveCount); 
		SRewardsPopup.m_reviveToReward = 0;
		AudioManager.instance.PlayPass();
	}

	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Singleton<OGameMgr>.Instance.HidePopup();
		}
		
	}

	override public void OnButtonUp(string buttonName)
	{
		if( buttonName == "Btn_BackClaim" ) { 
			Singleton<OGameMgr>.Instance.HidePopup();
		}
	}
	
}
