// Stand-in for the platform's achievement service (Google Play Games / Game Center): records each report.
using UnityEngine;

public static class AchievementService
{
	public static void Report(string achievementId, double progress)
	{
		Engine.Record("Achievements: report " + achievementId + " " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}
}
