// Stand-in for UnityEngine.Screen (Unity engine): the display size, a 480x800 phone unless the host or game changes it.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 480;
		public static int height { get; private set; } = 800;

		public static void SetResolution(int width, int height, bool fullscreen) { SetSize(width, height); }

		public static void SetSize(int width, int height) { Screen.width = width; Screen.height = height; }
	}
}
