// Stand-in for the platform's achievement service (Google Play Games / Game Center): records each report.
using System.Collections.Generic;
using UnityEngine;

public static class AchievementService
{
	static readonly List<string> reported = new List<string>();

	static AchievementService() { Engine.Resetting += reported.Clear; }

	// Ids in the order they were reported.
	public static IReadOnlyList<string> Reported { get { return reported; } }

	public static void Report(string achievementId, double progress)
	{
		reported.Add(achievementId);
		Engine.Record("Achievements: report " + achievementId + " " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}
}
