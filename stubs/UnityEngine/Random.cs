// Stand-in for UnityEngine.Random (Unity engine): seeded pseudo-random numbers (deterministic per Engine.Reset seed).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		public static void InitState(int seed) { rng = new System.Random(seed); }

		// min inclusive, max exclusive (min when they are equal).
		public static int Range(int min, int max)
		{
			return max >= min ? min + rng.Next(max - min) : min - rng.Next(min - max);
		}
	}
}
