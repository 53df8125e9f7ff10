using UnityEngine;
using System.Collections;
using Parse;

/// <summary>
/// The game's server (Parse): one object a class for each Facebook user, found by the user's id.
/// </summary>
public class OParseHandler : Singleton<OParseHandler>
{
	public delegate void GetObjectCallback(string className, ParseObject parseObj);
	
	private const string FB_USERID_KEY = "fbUserID";
	
	/// <summary>
	/// Calls back with the user's object of that class, or null when none was saved yet.
	/// </summary>
	public void getObjectForFBID(string className, string fbUserID, GetObjectCallback callback)
	{
		ParseObject parseObj = ParseObject.FindByKey(className, FB_USERID_KEY, fbUserID);
		if(callback != null)
		{
			callback(className, parseObj);
		}
	}
	
	/// <summary>
	/// Writes the values into the object of the user stored under "FB_USERID", making the object on
	/// the first save; stored keys missing from values keep their values.
	/// </summary>
	public void saveObject(string className, Hashtable values)
	{
		string fbUserID = Singleton<ODBMgr>.Instance.getString("FB_USERID", "NOFB");
		ParseObject parseObj = ParseObject.FindByKey(className, FB_USERID_KEY, fbUserID);
		if(parseObj == null)
		{
			parseObj = new ParseObject(className);
			parseObj[FB_USERID_KEY] = fbUserID;
		}
		foreach(string key in values.Keys)
		{
			parseObj[key] = values[key];
		}
		parseObj.Save();
	}
}
