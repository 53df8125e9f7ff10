// Stand-in for the Unity engine's Screen (engine stand-in; no engine runs here); the size is settable.
namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}
}
