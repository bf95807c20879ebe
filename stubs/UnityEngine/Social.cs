// Stand-in for UnityEngine.Social (Unity engine), the platform's achievement service (Google Play Games / Game Center): records each report.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Record("Achievements: report " + achievementID + " " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture));
			callback(true);
		}
	}
}
