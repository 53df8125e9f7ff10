/*
 * Keeps key-value game data in PlayerPrefs, storing every type as text, and mirrors each set call
 * to OCloudMgr. On Awake it reconciles the stored app version with remote config, then seeds every
 * default from ODBKeys.getInitDBValues without overwriting values already on the device, and saves
 * once. Typed getters come in pairs: the one-argument form logs an error and returns a fixed
 * fallback when the key is missing or unparsable, while the overload with a default returns that
 * default silently. Setters write locally, then to the cloud, then save unless told not to, in
 * which case a warning reminds the caller to call sync.
 */
using UnityEngine;
using System.Collections;
using System;

public class ODBMgr : Singleton<ODBMgr>
{
	//Global variables to be checked for existence in DB
	private int m_appVer; 
	
	//Other db key fields
	private ArrayList m_dbKeys;
	
	public ODBMgr()
	{
	}
	
	void Awake() 
	{
		// initMgr runs first because it reads and writes APP_VER through getInt and setInt before
		// the defaults are seeded.
		initMgr();
		
		//Set up all DB values in Player Prefs if they don't exist.
		initDBValues();
	}
	
	void initMgr()
	{		
		//Initialise to current value
		m_appVer = getInt(ODBKeys.APP_VER, 0);
		// The stored version, or 0 on first run, is passed as the fallback for the remote lookup;
		// whichever value comes back is written locally and to the cloud, and setInt's short
		// overload saves immediately.
		int newVersion = ORemoteConfigMgr.Instance.getInt(ODBKeys.APP_VER, m_appVer);
		m_appVer = newVersion;
		setInt(ODBKeys.APP_VER, m_appVer);
	}
	
	void initDBValues()
	{
		//Set up a stack of keys for passing to the cloud (they are all stored in PlayerPrefs already)
		m_dbKeys = new ArrayList();
		Hashtable initValues = ODBKeys.getInitDBValues();
		foreach (string key in initValues.Keys)
		{
			m_dbKeys.Add(key);
			// Passing false defers saving to the single sync below instead of one save per key;
			// each call still logs the reminder warning.
			initString(key, (string) initValues[key], false);
		}
		
		//Sync
		sync();
	}
	
	public string getDBKeysCSV()
	{
		// Joins keys with commas and no trailing separator: keys a, b, c give "a,b,c"; an empty
		// list gives an empty string.
		string csv = string.Empty;
		for(int i=0; i<m_dbKeys.Count; i++)
		{
			csv = csv + m_dbKeys[i];
			if(i < m_dbKeys.Count - 1)
			{
				csv = csv + ",";
			}
		}
		return csv;
	}
	
//- Delete Key
	public bool hasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}
	
	public void deleteKey(string key)
	{
		if(PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.DeleteKey(key);
		}
	}
//- Generic Storage

	public void initString(string key, string value)
	{
		initString(key, value, true);
	}
	
	/// <summary>
	/// Writes only when the key is absent, so existing device values survive; unlike the set
	/// methods it does not write to OCloudMgr.
	/// </summary>
	public void initString(string key, string value, bool syncImmediately)
	{
		// If no value exists on the device, write one
		if (!PlayerPrefs.HasKey(key)){
			PlayerPrefs.SetString(key, value);
		}

		//Sync automatically
		if(syncImmediately){ sync(); }
		//Otherwise warn
		else { OLogMgr.Instance.logWarning("Don't forget to sync DB.", this.gameObject); }
	}
	
	public string getString(string key)
	{
		// A missing key logs an error and yields an empty string; use the two-argument overload
		// when absence is expected.
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetString(key);
		}
		else {
			OLogMgr.Instance.logError("Failed to getString for " + key, this.gameObject);
			return string.Empty;
		}
	}
	
	public string getString(string key, string defaultValue)
	{
			
		if(PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetString(key);
		}
		else {
			return defaultValue;
		}
	}
	
	public void setString(string key, string value)
	{
		setString(key, value, true);
	}
	
	public void setString(string key, string value, bool syncImmediately)
	{
		//Always set locally first
		PlayerPrefs.SetString(key, value);
		
		//Set remotely
		OCloudMgr.Instance.setString(key, value);
		
		//Sync automatically
		if(syncImmediately){ sync(); }
		//Otherwise warn
		else { OLogMgr.Instance.logWarning("Don't forget to sync DB.", this.gameObject); }
	}
	 
	public int getInt(string key)
	{	
		if (PlayerPrefs.HasKey(key)) {
			// Ints are stored as text by setInt, so they are read with GetString and parsed; a key
			// holding "abc" logs an error and returns 0.
			string value = PlayerPrefs.GetString(key);
			int result;
			if(int.TryParse(value, out result)) { return result; }
			else { 
				OLogMgr.Instance.logError("Failed to getInt for " + key, this.gameObject); 
				return 0;
			}
		}
		else {
			OLogMgr.Instance.logError("Failed to getInt for " + key, this.gameObject); 
			return 0;
		}
	}
	
	public int getInt(string key, int defaultValue)
	{	
		if (PlayerPrefs.HasKey(key)) {
			string value = PlayerPrefs.GetString(key);
			int result;
			if(int.TryParse(value, out result)) { return result; }
			else { return defaultValue; }
		}
		else {
			return defaultValue;
		}
	}
	
	public void setInt(string key, int value)
	{
		setInt(key, value, true);
	}
	
	public void setInt(string key, int value, bool syncImmediately)
	{
		//Always set locally first
		PlayerPrefs.SetString(key, value.ToString());
		
		//Set remotely
		OCloudMgr.Instance.setInt(key, value);
		
		//Sync automatically
		if(syncImmediately){ sync(); }
		//Otherwise warn
		else { OLogMgr.Instance.logWarning("Don't forget to sync DB.", this.gameObject); }
	}
	
	public float getFloat(string key)
	{
		if (PlayerPrefs.HasKey(key)) {
			string value = PlayerPrefs.GetString(key);
			float result;
			if(float.TryParse(value, out result)) { return result; }
			else 
			{ 
				OLogMgr.Instance.logError("Failed to getFloat for " + key, this.gameObject);
				return 0.0f; 
			}
		}
		else 
		{ 
			OLogMgr.Instance.logError("Failed to getFloat for " + key, this.gameObject); 
			return 0.0f; 
		}
	}
	
	public float getFloat(string key, float defaultValue)
	{
		if (PlayerPrefs.HasKey(key)) {
			string value = PlayerPrefs.GetString(key);
			float result;
			if(float.TryParse(value, out result)) { return result; }
			else { return defaultValue; }
		}
		else {
			return defaultValue;
		}
	}
	
	public void setFloat(string key, float value)
	{
		setFloat(key, value, true);
	}
	
	public void setFloat(string key, float value, bool syncImmediately)
	{
		//Always set locally first
		PlayerPrefs.SetString(key, value.ToString());
		
		//Set remotely
		OCloudMgr.Instance.setFloat(key, value);
		
		//Sync automatically
		if(syncImmediately){ sync(); }
		//Otherwise warn
		else { OLogMgr.Instance.logWarning("Don't forget to sync DB.", this.gameObject); }
	}
	 
	public bool getBool(string key)
	{	
		if (PlayerPrefs.HasKey(key)) {
			string value = PlayerPrefs.GetString(key); 
			bool result;
			if(bool.TryParse(value, out result)) { return result; }
			else { 
				OLogMgr.Instance.logError("Failed to getBool for " + key, this.gameObject); 
				return false;
			}
		}
		else {
			OLogMgr.Instance.logError("Failed to getBool for " + key, this.gameObject); 
			return false;
		}
	}
	
	public bool getBool(string key, bool defaultValue)
	{	
			
		if (PlayerPrefs.HasKey(key)) {
			OLogMgr.Instance.logWarning("getBool");
			string value = PlayerPrefs.GetString(key);
			bool result;
			if(bool.TryParse(value, out result)) {
				OLogMgr.Instance.logWarning("getBool tryParse " + result);
				return result; 
			}
			else { return defaultValue; }
		}
		else {
			return defaultValue;
		}
	}
	
	public void setBool(string key, bool value)
	{
		setBool(key, value, true);
	}
	
	public void setBool(string key, bool value, bool syncImmediately)
	{
		//Always set locally first
		PlayerPrefs.SetString(key, value.ToString());
		
		//Set remotely
		OCloudMgr.Instance.setBool(key, value);
		
		//Sync automatically
		if(syncImmediately){ sync(); }
		//Otherwise warn
		else { OLogMgr.Instance.logWarning("Don't forget to sync DB.", this.gameObject); }
	}
	 
	public DateTime getDateTime(string key)
	{	
		if (PlayerPrefs.HasKey(key)) {
			string value = PlayerPrefs.GetString(key);
			DateTime result;
			
			// Values written by setDateTime with DateTime.ToString are parsed back here; on a
			// missing or unparsable key this overload returns the current time.
			if(DateTime.TryParse(value, out result)) { return result; }
			else { 
				OLogMgr.Instance.logError("Failed to getDateTime for " + key, this.gameObject); 
				return System.DateTime.Now;
			}
		}
		else {
			OLogMgr.Instance.logError("Failed to getDateTime for " + key, this.gameObject); 
			return System.DateTime.Now;
		}
	}
	
	public DateTime getDateTime(string key, DateTime defaultValue)
	{	
		if (PlayerPrefs.HasKey(key)) {
			string value = PlayerPrefs.GetString(key);
			DateTime result;
			
			if(DateTime.TryParse(value, out result)) { return result; }
			else {
				return defaultValue;
			}
		}
		else {
			return defaultValue;
		}
	}

	public void setDateTime(string key, DateTime value)
	{
		setDateTime(key, value, true);
	}
	
	public void setDateTime(string key, DateTime value, bool syncImmediately)
	{
		//Always set locally first
		PlayerPrefs.SetString(key, value.ToString());

		//Set remotely
		OCloudMgr.Instance.setDateTime(key, value);
		
		//Sync automatically
		if(syncImmediately){ sync(); }
		//Otherwise warn
		else { OLogMgr.Instance.logWarning("Don't forget to sync DB.", this.gameObject); }
	}

	/// <summary>
	/// Writes pending PlayerPrefs changes to disk; it does not talk to OCloudMgr.
	/// </summary>
	public void sync()
	{
		PlayerPrefs.Save();	
	}
}
