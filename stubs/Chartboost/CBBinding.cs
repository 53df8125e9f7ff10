// Stand-in for the Chartboost SDK's Unity binding (interstitial ads): an ad is always available; calls are printed and the answers reach the object named ChartBoostManager by message a frame later.
using UnityEngine;

namespace Chartboost
{
	public class CBBinding
	{
		static bool s_visible;

		public static void init(string appId, string appSignature)
		{
			Debug.Log("Chartboost: init " + appId);
		}

		public static void destroy()
		{
			s_visible = false;
			Debug.Log("Chartboost: destroy");
		}

		public static void pause(bool paused)
		{
			Debug.Log("Chartboost: pause " + paused);
		}

		public static void cacheInterstitial(string location)
		{
			Debug.Log("Chartboost: caching interstitial");
			SdkCallbacks.Later(delegate { Send("didCacheInterstitial", location); });
		}

		// The interstitial shows a frame later and the viewer closes it the frame after.
		public static void showInterstitial(string location)
		{
			Debug.Log("Chartboost: showing interstitial");
			s_visible = true;
			SdkCallbacks.Later(delegate
			{
				Send("didShowInterstitial", location);
				SdkCallbacks.Later(delegate { Close(location); });
			});
		}

		public static bool isImpressionVisible()
		{
			return s_visible;
		}

		// Back closes a visible interstitial and is used up by it.
		public static bool onBackPressed()
		{
			if (!s_visible)
				return false;
			Close(null);
			return true;
		}

		static void Close(string location)
		{
			if (!s_visible)
				return;
			s_visible = false;
			Debug.Log("Chartboost: interstitial closed");
			Send("didDismissInterstitial", location);
			Send("didCloseInterstitial", location);
		}

		static void Send(string message, string location)
		{
			GameObject manager = GameObject.Find("ChartBoostManager");
			if (manager == null)
			{
				Debug.Log("Chartboost: no ChartBoostManager for " + message);
				return;
			}
			manager.SendMessage(message, location ?? "Default");
		}
	}
}
