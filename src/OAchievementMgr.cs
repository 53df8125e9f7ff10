/*
 * Keeps a name-to-achievement table, built once at Awake from OAchievementKeys, and a queue of
 * progress reports waiting to be sent. Callers queue progress with achievementUnlocked. Nothing
 * reaches OGameCenterHandler until updateAchievementsToGameCenter runs, and showAchievementsUI
 * runs it before opening the achievements screen. Each queued name must be a key in the table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]	
public class OAchievement {
	
	public string idIOS;
	public string idAndroid;
	public string name;
	public string displayName;
	
	
	public OAchievement(string name, string displayName, string idIOS,string idAndroid) {
		this.name = name;
		this.displayName = displayName;
		this.idIOS = idIOS;
		this.idAndroid = idAndroid;
	}
}

public class OAchievementMgr : Singleton<OAchievementMgr>
{

    private Hashtable m_achievementsDict;
	private Hashtable m_gameCenterToUpload;
	
	// Functions ------------------------------------------------------	
	// Unity Instance Functions
    private void Awake()
    {
        initMgr();
    }
	
	
	// Normal Class Functions
	private void initMgr() {

		OGameCenterHandler.Instance.enabled = true;
		
        m_achievementsDict = new Hashtable();
		m_gameCenterToUpload = new Hashtable();

        ArrayList ach_keys = OAchievementKeys.getAchievementKeys();      
        
        foreach ( OAchievement ach in ach_keys) {
           
            //Dictionary Object Added
            if ( m_achievementsDict.ContainsKey( ach.name)) {
                // Duplicate names keep the last entry from the key list.
                m_achievementsDict[ach.name] = ach;
                
            }
            else {
                m_achievementsDict.Add(ach.name,ach);                      
            }
            
        }       

    }
	
	public void updateAchievementsToGameCenter() {
		
		foreach(string key in m_gameCenterToUpload.Keys) {
			// The cast unboxes the float stored by achievementUnlocked. The loop only reads the
			// queue, so enumerating it here is allowed.
			updateAchievementToGameCenter(key,(float)m_gameCenterToUpload[key]);
			
		}
		
		// Clearing after the loop, not inside it, avoids changing the table mid-enumeration. Sent
		// reports are not kept afterwards.
		m_gameCenterToUpload.Clear ();
		
	}
	
	private void updateAchievementToGameCenter(string achievementName, float percentage) {
		
		// A name missing from the table gives null here, so the next line throws.
		OAchievement ach = (OAchievement) m_achievementsDict[achievementName];		
		OGameCenterHandler.Instance.achievementUnlocked(ach.idAndroid,percentage);
		
	}
	
	public void achievementUnlocked(string achievementName) {
		achievementUnlocked(achievementName,100f);		
	}
	
	/// <summary>
	/// Only the latest percentage per name is queued, e.g. 40 then 100 sends just 100.
	/// </summary>
	public void achievementUnlocked(string achievementName,float percentage) {
		
		//Update if exist, otherwise Add
		if(m_gameCenterToUpload.ContainsKey(achievementName)) {
			m_gameCenterToUpload[achievementName] = percentage;
		}
		else {
			m_gameCenterToUpload.Add(achievementName,percentage);	
		}
		
	}
	
	public void showAchievementsUI() {
		
		updateAchievementsToGameCenter();
		OGameCenterHandler.Instance.showAchievementsUI();
		
	}
}
