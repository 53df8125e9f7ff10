// Stand-in for the Unity engine's Font (engine stand-in; nothing is drawn).
namespace UnityEngine
{
	public sealed class Font : Object
	{
		public Material material { get; set; }
	}
}
