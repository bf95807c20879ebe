// Stand-in for UnityEngine.Time (Unity engine): frame clock driven by the host's Engine.Frame(dt).
namespace UnityEngine
{
	public static class Time
	{
		static double scaledTime, unscaledTotal;
		static float delta, scale = 1f;
		internal static bool inFixedStep;

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : delta; } }
		public static float time { get { return (float)scaledTime; } }
		/// <summary>
		/// Sums the host's frame steps, so it stands still between frames, unlike Unity's
		/// wall-clock value.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)unscaledTotal; } }
		public static float fixedDeltaTime { get; set; } = 1f / 60f;
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		public static int frameCount { get; private set; }

		internal static double timeAsDouble { get { return scaledTime; } }

		internal static void Advance(float dt)
		{
			frameCount++;
			delta = dt * scale;
			scaledTime += delta;
			unscaledTotal += dt;
		}

		internal static void Reset()
		{
			scaledTime = unscaledTotal = 0;
			delta = 0f;
			scale = 1f;
			frameCount = 0;
			inFixedStep = false;
		}
	}
}
