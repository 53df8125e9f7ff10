// Stand-in for the Unity engine's Random (engine stand-in; no engine runs here).
namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random s_rng = new System.Random();

		// 0..1, both inclusive.
		public static float value { get { return (float)(s_rng.Next(0, 1000001) / 1000000.0); } }

		// min inclusive, max exclusive; min when max <= min.
		public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }

		// min and max both inclusive.
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
