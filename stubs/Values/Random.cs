// Stand-in for Unity's Random (UnityEngine), for running Sonny's scripts without the engine: seeded, so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		internal static void Reset(int seed) { rng = new System.Random(seed); }
		public static void InitState(int seed) { Reset(seed); }

		// 0..1, both ends included, as Unity's.
		public static float value { get { return rng.Next(16777217) / 16777216f; } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double a = rng.NextDouble() * 2 * System.Math.PI, d = System.Math.Sqrt(rng.NextDouble());
				return new Vector2((float)(d * System.Math.Cos(a)), (float)(d * System.Math.Sin(a)));
			}
		}
	}
}
