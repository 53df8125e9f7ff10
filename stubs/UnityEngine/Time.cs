// Stand-in for the Unity engine's Time (engine stand-in; no engine runs here).
namespace UnityEngine
{
	public sealed class Time
	{
		internal static double s_time, s_fixedTime, s_realtime;
		internal static float s_delta, s_unscaledDelta;
		internal static bool s_inFixed;
		static float s_timeScale = 1f;

		// Scaled game time since the start.
		public static float time { get { return (float)(s_inFixed ? s_fixedTime : s_time); } }
		// Inside FixedUpdate this is the fixed step.
		public static float deltaTime { get { return s_inFixed ? fixedDeltaTime : s_delta; } }
		public static float unscaledDeltaTime { get { return s_unscaledDelta; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get { return s_timeScale; } set { s_timeScale = value < 0f ? 0f : value; } }
		// The sum of the frames' unscaled steps (deterministic under the player).
		public static float realtimeSinceStartup { get { return (float)s_realtime; } }
		public static int frameCount { get; private set; }

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			s_unscaledDelta = dt;
			s_delta = dt * s_timeScale;
			s_time += s_delta;
			s_realtime += dt;
		}

		internal static void Reset()
		{
			s_time = s_fixedTime = s_realtime = 0;
			s_delta = s_unscaledDelta = 0f;
			s_inFixed = false;
			s_timeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
