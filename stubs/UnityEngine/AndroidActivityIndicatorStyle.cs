// Stand-in for the Unity engine's AndroidActivityIndicatorStyle (engine stand-in; no engine runs here).
namespace UnityEngine
{
	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }
}
