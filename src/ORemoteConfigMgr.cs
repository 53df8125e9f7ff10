using UnityEngine;
using System.Collections;

/// <summary>
/// Typed config values (TSVReader.ParseToDictWithType rows: key, value, type). They start from
/// Resources/RemoteConfig and are replaced by what RetrieveRemoteConfigTask downloads. A missing
/// string reads "", a missing int 0 or the given default, a missing bool false.
/// </summary>
public class ORemoteConfigMgr : Singleton<ORemoteConfigMgr>
{
	private Hashtable m_config;
	
	void Awake()
	{
		// The downloaded config is kept across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	public void SetConfig(string text)
	{
		m_config = TSVReader.ParseToDictWithType(text);
	}
	
	private object getValue(string key)
	{
		if(m_config == null)
		{
			SetConfig((Resources.Load("RemoteConfig") as TextAsset).text);
		}
		return m_config[key];
	}
	
	public string getString(string key)
	{
		object value = getValue(key);
		if(value == null)
		{
			return string.Empty;
		}
		return value.ToString();
	}
	
	public int getInt(string key)
	{
		return getInt(key, 0);
	}
	
	public int getInt(string key, int defaultValue)
	{
		object value = getValue(key);
		if(value is int)
		{
			return (int)value;
		}
		return defaultValue;
	}
	
	public bool getBool(string key)
	{
		object value = getValue(key);
		if(value is bool)
		{
			return (bool)value;
		}
		return false;
	}
}
