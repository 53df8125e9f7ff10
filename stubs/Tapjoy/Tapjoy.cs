// Stand-in for the Tapjoy SDK (offer wall): connecting is printed.
using UnityEngine;

public static class Tapjoy
{
	public static void Connect(string appId, string secretKey)
	{
		Debug.Log("Tapjoy: connected " + appId);
	}
}
