/*
 * Stores player values in the cloud through Parse, tied to the Facebook user. Writes and reads use
 * separate stores: the set methods fill the local m_keysDict, which UploadCloud saves as a CLOUD
 * object, while the get methods read only the object last delivered by DownloadCloud. A value set
 * now is therefore not returned by a get until it has been uploaded and downloaded again. Before
 * any download, every get falls back to its default.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class OCloudMgr : Singleton<OCloudMgr>
{
    private Hashtable m_keysDict;
	private Parse.ParseObject m_parseObj;
	private GameObject parseInstance;

    //Functions ---------------------------------------

    // Unity Instance Functions
    void Awake()
    {
        initMgr();
    }

    // Normal Class Functions
    private void initMgr()
    {
		m_keysDict = new Hashtable();
		m_parseObj = null;
    }
	
	public void DownloadCloud() {
		
		// Download needs both a Facebook login and a saved FB_USERID. With the NOFB marker it
		// returns without a log.
		if(OFBHandler.Instance.isFBLogin()) {
			string fbUserID = ODBMgr.Instance.getString("FB_USERID","NOFB");
			if(fbUserID != "NOFB") {
			
				// The fetched object arrives later through loadCloudEntry, which replaces
				// m_parseObj.
				OParseHandler.Instance.getObjectForFBID("CLOUD",fbUserID,new OParseHandler.GetObjectCallback(loadCloudEntry));
			}
		}
		else {
			OLogMgr.Instance.logWarning("Must Login to Facebook for Cloud");
		}
		
	}
	
	public void UploadCloud() {
		
		if(OFBHandler.Instance.isFBLogin()) {
			// Saves the whole local table. Unlike download, it does not check the stored Facebook
			// id.
			OParseHandler.Instance.saveObject("CLOUD",m_keysDict);
		}
		else {
			OLogMgr.Instance.logWarning("Must Login to Facebook for Cloud");
		}
		
	}	
		
	//Callbacks	
	void loadCloudEntry(string className, Parse.ParseObject parseObj) {
		m_parseObj = parseObj;
	}
	
	// GET SET FUNCTIONS
	public void setString(string key,string value) {
		
		//Dictionary Object Added
        if ( m_keysDict.ContainsKey( key))
        {
            m_keysDict[key] = value;
        }
        else
        {
            m_keysDict.Add(key,value);
        
        }
		
	}
	
	
	/// <summary>
	/// The object must exist and hold the key, and TryGetValue must succeed. Any failed step logs
	/// an error and returns null.
	/// </summary>
	public string getString(string key) {
		
		string ret = null;
		
		if(m_parseObj != null) {
			if(m_parseObj.ContainsKey(key)) {			
				if(m_parseObj.TryGetValue(key,out ret)) {
					return ret;
				}
			}
		}
		
		OLogMgr.Instance.logError("Failed to getString for "+key,this.gameObject);			
	
		return null;
	}
	
	/// <summary>
	/// Same checks as above, but falls back to defaultValue, still logging the miss.
	/// </summary>
	public string getString(string key, string defaultValue) {
		
		string ret = defaultValue;
		
		if(m_parseObj != null) {
		
			if(m_parseObj.ContainsKey(key)) {			
				string value;
				if(m_parseObj.TryGetValue(key,out value)) {
					return value;
				}
			}
		}		
		
		OLogMgr.Instance.logError("Failed to getString for "+key,this.gameObject);			
		
		return ret;
	}
	
	public void setInt(string key, int value) {
		
		if(m_keysDict.ContainsKey(key)) {
			m_keysDict[key] = value;		
		}
		else {
			m_keysDict.Add (key,value);	
		}
		
	}
	
	public int getInt(string key) {
		
		int ret = 0;
		
		if(m_parseObj != null) {		
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		
			OLogMgr.Instance.logError("Failed to getString for "+key,this.gameObject);			
		
		return 0;
	}
	
	/// <summary>
	/// Unlike getInt(key), this overload returns defaultValue without logging.
	/// </summary>
	public int getInt(string key, int defaultValue) {
		
		int ret = 0;
		
		if(m_parseObj != null) {
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		
		return defaultValue;
	}
	
	public void setFloat(string key, float value) {
		
		if(m_keysDict.ContainsKey(key)) {
			m_keysDict[key] = value;		
		}
		else {
			m_keysDict.Add (key,value);	
		}
		
	}
	
	/// <summary>
	/// Returns 0 on any miss without logging, so a real 0 and an absent key look alike.
	/// </summary>
	public float getFloat(string key) {
		
		float ret = 0f;
		
		if(m_parseObj != null) {
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		return 0f;
	}
	
	public float getFloat(string key, float defaultValue) {
		
		float ret = 0f;
		
		if(m_parseObj != null) {
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		
		return defaultValue;
	}
	
	/// <summary>
	/// As with the other setters, the newest value per key wins and is stored boxed as its own
	/// type.
	/// </summary>
	public void setBool(string key, bool value) {
		
		if(m_keysDict.ContainsKey(key)) {
			m_keysDict[key] = value;		
		}
		else {
			m_keysDict.Add (key,value);	
		}
		
	}
	
	/// <summary>
	/// A miss gives false, indistinguishable from a stored false.
	/// </summary>
	public bool getBool(string key) {
		
		bool ret = false;
		
		if(m_parseObj != null) {
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		return false;
	}
	
	public bool getBool(string key, bool defaultValue) {
		
		bool ret = false;
		
		if(m_parseObj != null) {
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		
		return defaultValue;
	}
	
	public void setDateTime(string key, DateTime value) {
		
		if(m_keysDict.ContainsKey(key)) {
			m_keysDict[key] = value;		
		}
		else {
			m_keysDict.Add (key,value);	
		}
		
	}
		
	public DateTime getDateTime(string key, DateTime defaultValue) {
		
		DateTime ret = DateTime.Now;
		
		if(m_parseObj != null) {
		if(m_parseObj.ContainsKey(key)) {			
			if(m_parseObj.TryGetValue(key,out ret)) {
				return ret;
			}
		}
		}
		
		return defaultValue;
	}
	
	/// <summary>
	/// A miss returns the current local time rather than a fixed value, so results differ between
	/// calls.
	/// </summary>
	public DateTime getDateTime(string key) {
		
		
		DateTime ret = DateTime.Now;
		
		if(m_parseObj != null) {
			if(m_parseObj.ContainsKey(key)) {			
				if(m_parseObj.TryGetValue(key,out ret)) {
					return ret;
				}
			}
		}
		
			return DateTime.Now;
	}

 
}
