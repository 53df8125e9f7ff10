using UnityEngine;

/// <summary>
/// Keeps ints in PlayerPrefs. A missing key reads 0; every write is saved at once.
/// </summary>
public class OSaveManager : Singleton<OSaveManager>
{
	public int GetValue(string key)
	{
		return PlayerPrefs.GetInt(key);
	}
	
	public void SetValue(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
