// Stand-in for UnityEngine.Application (Unity engine): quit and open-URL requests are recorded for the host.
namespace UnityEngine
{
	public static class Application
	{
		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Record("Application.Quit");
		}

		public static void OpenURL(string url) { Engine.Record("Application.OpenURL " + url); }
	}
}
