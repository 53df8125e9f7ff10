// Stand-in for the Unity engine's Handheld device calls (engine stand-in; the activity indicator is printed).
namespace UnityEngine
{
	public sealed class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Debug.Log("Handheld.StartActivityIndicator"); }
		public static void StopActivityIndicator() { Debug.Log("Handheld.StopActivityIndicator"); }
	}
}
