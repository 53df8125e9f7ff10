// Stand-in for the Unity engine's AudioClip: a named sound asset (engine stand-in; nothing is heard).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
