// Stand-in helper for the SDK stand-ins (no device SDK runs here): runs an SDK's answer one frame after the call, as a device SDK answers later.
using System.Collections;
using UnityEngine;

internal class SdkCallbacks : MonoBehaviour
{
	static SdkCallbacks s_runner;

	public static void Later(System.Action answer)
	{
		if (s_runner == null)
		{
			GameObject go = new GameObject("SdkCallbacks");
			DontDestroyOnLoad(go);
			s_runner = go.AddComponent<SdkCallbacks>();
		}
		s_runner.StartCoroutine(Run(answer));
	}

	static IEnumerator Run(System.Action answer)
	{
		yield return null;
		answer();
	}
}
