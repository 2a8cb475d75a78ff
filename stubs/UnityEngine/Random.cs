// Stand-in for the Unity engine: Random, the engine's random numbers (over System.Random).
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random s_Random = new System.Random();

		// Engine.Reset starts the same sequence each time, so a test's run repeats.
		internal static void Reset() { s_Random = new System.Random(0); }

		/// <summary>An int from min up to but not including max; min when max is not above min.</summary>
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return s_Random.Next(min, max);
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			double t = s_Random.Next() / (double)(int.MaxValue - 1);
			return (float)(min + (max - min) * t);
		}
	}
}
