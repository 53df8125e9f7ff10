/*
 * A singleton that hands each event string unchanged to Flurry.LogEvent.
 */
using UnityEngine;

public class OFlurryHandler : Singleton<OFlurryHandler>
{
	public void SendEvent(string eventMsg)
	{
		Flurry.LogEvent(eventMsg);
	}
}
