using UnityEngine;

/// <summary>
/// Reports the achievements the player has earned to the platform's achievement service. An
/// earned achievement is a saved key whose value is its id (ScoreManager writes them).
/// </summary>
public class GameCenterAchievements : MonoBehaviour
{
	public static GameCenterAchievements instance;

	string[] achievements = { "Achievement_noHit100k", "Achievement_noHit500k", "Achievement_noHit1000k" };

	void Awake()
	{
		instance = this;
	}

	public void SubmitAchievements()
	{
		foreach (string key in achievements)
		{
			if (PlayerPrefs.HasKey(key))
			{
				Social.ReportProgress(PlayerPrefs.GetString(key), 100.0, success => { });
			}
		}
	}
}
