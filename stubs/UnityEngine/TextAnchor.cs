// Stand-in for the Unity engine's TextAnchor (engine stand-in; no engine runs here).
namespace UnityEngine
{
	// Order matters: MeshRenderer reads column = value % 3 and row = value / 3.
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
