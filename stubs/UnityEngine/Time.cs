// Stand-in for the Unity engine's Time (engine stand-in; no engine runs here).
namespace UnityEngine
{
	public sealed class Time
	{
		internal static double s_time, s_fixedTime;
		internal static float s_delta;
		internal static bool s_inFixed;
		static float s_timeScale = 1f;

		// Scaled game time since the start.
		public static float time { get { return (float)(s_inFixed ? s_fixedTime : s_time); } }
		// Inside FixedUpdate this is the fixed step.
		public static float deltaTime { get { return s_inFixed ? fixedDeltaTime : s_delta; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get { return s_timeScale; } set { s_timeScale = value < 0f ? 0f : value; } }
		public static int frameCount { get; private set; }

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			s_delta = dt * s_timeScale;
			s_time += s_delta;
		}

		internal static void Reset()
		{
			s_time = s_fixedTime = 0;
			s_delta = 0f;
			s_inFixed = false;
			s_timeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
