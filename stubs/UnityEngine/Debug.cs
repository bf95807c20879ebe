// Stand-in for UnityEngine.Debug (Unity engine): console messages go to Engine.Record.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Engine.Record(message?.ToString()); }
		public static void LogWarning(object message) { Engine.Record("Warning: " + message); }
	}
}
