/*
 * A singleton that passes each message, with an optional context object, straight to Unity's
 * Debug.Log, LogWarning or LogError and adds nothing of its own.
 */
using UnityEngine;

public class OLogMgr : Singleton<OLogMgr>
{
	public void logInfo(string message)
	{
		Debug.Log(message);
	}
	
	public void logWarning(string message)
	{
		Debug.LogWarning(message);
	}
	
	public void logWarning(string message, Object context)
	{
		Debug.LogWarning(message, context);
	}
	
	public void logError(string message)
	{
		Debug.LogError(message);
	}
	
	public void logError(string message, Object context)
	{
		Debug.LogError(message, context);
	}
}
