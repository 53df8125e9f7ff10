// Stand-in for the Unity engine's ScreenOrientation (engine stand-in; no engine runs here).
namespace UnityEngine
{
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
}
