using UnityEngine;

public class StatsManager : MonoBehaviour 
{
	public static StatsManager instance;

	//Variables to store stats
	//MostCoins - most coins is a record of the most coins the player has collected in one game
	//TotalCoins - The total number of coins ever collected by the player
	//killCount - The number of kills in the current game
	//MostKills - The most zombies ever killed in a game
	//TotalGames - The total number of games played
	//swingCount - the total number of times the player has swung their lightsaber
	
	public int mostCoins;
	public int totalCoins;
    public int mostKills;
    public int totalKills;
	public int killCount;
	public int totalGames;
	public int swingCount;	

	void Awake()
	{
		// Assigned in Awake so other scripts can reach it from Start onward; a later
		// StatsManager's Awake replaces this reference.
		instance = this;

		//Getting stats saved in PlayerPrefs to be loaded for usage during playing
		if(PlayerPrefs.HasKey("MostCoins"))
		{
			mostCoins = PlayerPrefs.GetInt ("MostCoins");
		}
		else
		{
			mostCoins = 0;
		}
		
		// The key is "TotalCoinsStat", not "TotalCoins"; any code that saves this value must use
		// the same string.
		if (PlayerPrefs.HasKey ("TotalCoinsStat"))
		{
			totalCoins = PlayerPrefs.GetInt ("TotalCoinsStat");
		}
		else
		{
			totalCoins = 0;
		}
		
		if(PlayerPrefs.HasKey("MostKills"))
		{
			mostKills = PlayerPrefs.GetInt ("MostKills");
		}
		else
		{
			mostKills = 0;
		}
		
		if (PlayerPrefs.HasKey ("TotalKills"))
		{
			totalKills = PlayerPrefs.GetInt ("TotalKills");
		}
		else
		{
			totalKills = 0;
		}
		
		if (PlayerPrefs.HasKey ("TotalGames"))
		{
			totalGames = PlayerPrefs.GetInt ("TotalGames");
		}
		else
		{
			totalGames = 0;
		}
		
		// The lifetime swing total is stored under "TotalSwings" but loaded into swingCount.
		if (PlayerPrefs.HasKey ("TotalSwings"))
		{
			swingCount = PlayerPrefs.GetInt ("TotalSwings");
		}
		else
		{
			swingCount = 0;
		}

		// This is the only per-game counter, so it alone starts at zero rather than loading a
		// saved value.
		killCount = 0;

	}

	
}
