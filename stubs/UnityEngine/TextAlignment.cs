// Stand-in for the Unity engine's TextAlignment (engine stand-in; no engine runs here).
namespace UnityEngine
{
	public enum TextAlignment { Left, Center, Right }
}
