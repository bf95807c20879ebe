/*
 * Tracks coins earned in the current run alongside the saved coin and gem totals kept in
 * PlayerPrefs. Awake sets the static instance and loads the saved totals. Start then reads the
 * active character's thievery bonus, the coin multiplier and whether the ad-linked penalty
 * applies, all of which shape the awards in AddEnemyCoins together with the public enemyLevel.
 * Treasure coroutines add random coins and gems with sounds and particle effects. Gems are saved
 * as soon as they change, but coinTotal is written back only by GameOverAddCoin.
 */
using UnityEngine;
using System.Collections;

public class CoinManager : MonoBehaviour
{
	public static CoinManager instance;
	/// <summary>
	/// Saved total plus everything earned this run.
	/// </summary>
	[System.NonSerialized] public int coinTotal;
	/// <summary>
	/// Coins earned in the current run only; this is what coinLabel shows.
	/// </summary>
	[System.NonSerialized] public int coinCount;
	int enemyCoins;
	/// <summary>
	/// Per-character bonus added to an enemy's base coins before the multiplier; stays 0 for any
	/// character other than the two checked in Start.
	/// </summary>
	[System.NonSerialized] public int thievery;
	public UILabel coinLabel;
	public UILabel coinLabelGameOverTotal;
	[System.NonSerialized] public int gemCount;
    [System.NonSerialized] public int enemyLevel;
	[System.NonSerialized] public bool thief;
	/// <summary>
	/// 1, 2 or 3, chosen by CacheMultiplier.
	/// </summary>
	[System.NonSerialized] public int multiplier;
	/// <summary>
	/// When true, enemy awards use a fixed base per level instead of a random roll.
	/// </summary>
	[System.NonSerialized] public bool coinPenalty;

	void Awake()
	{
		instance = this;
		StartRun();
	}
	void Start()
	{
		if(GameManager.instance.activePlayer == "Sting")
		{
			if(PlayerPrefs.HasKey("Thievery_Sting"))
			{
				thievery = PlayerPrefs.GetInt("Thievery_Sting");
			}
			else
			{
				thievery = 0;
			}
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			if(PlayerPrefs.HasKey("Thievery_Lioness"))
			{
				thievery = PlayerPrefs.GetInt("Thievery_Lioness");
			}
			else
			{
				thievery = 0;
			}
		}
		CacheMultiplier();
		if(PluginsManager.canDisplayAd)
		{
			coinPenalty = true;
		}
		else
		{
			coinPenalty = false;
		}
	}
	/// <summary>
	/// Only the presence of a key matters, not its stored value, and TripleCoins takes priority
	/// over DoubleCoins.
	/// </summary>
	public void CacheMultiplier()
	{
		if(PlayerPrefs.HasKey("TripleCoins"))
		{
			multiplier = 3;
		}
		else if(PlayerPrefs.HasKey("DoubleCoins") && !PlayerPrefs.HasKey("TripleCoins"))
		{
			multiplier = 2;
		}
		else
		{
			multiplier = 1;
		}
	}
	void StartRun()
	{
		coinCount = 0;

		if(PlayerPrefs.HasKey("CoinTotal"))
		{
			coinTotal = PlayerPrefs.GetInt("CoinTotal");
		}
		else
		{
			coinTotal = 0;
			// Seeding the key makes later HasKey checks succeed.
			PlayerPrefs.SetInt("CoinTotal",0);
		}
		if(PlayerPrefs.HasKey("GemTotal"))
		{
			gemCount = PlayerPrefs.GetInt("GemTotal");
		}
		else
		{
			// A player with no saved gem total starts with 5 gems.
			gemCount = 5;			
			PlayerPrefs.SetInt("GemTotal", 5);
		}
	}

	public void AddEnemyCoins()
	{
		// Example: level 3, no penalty, thievery 2, multiplier 2. The integer Random.Range(6, 8)
		// gives 6 or 7, so the award is 16 or 18. With the penalty it is (3+2)*2 = 10. Any level
		// outside 1–5 reuses enemyCoins from the previous call.
		switch(enemyLevel)
		{
			case 1:
			{
			    if(!coinPenalty)
		        {
				    enemyCoins = (Random.Range(1, 4) + thievery) * multiplier;
                }
                else
                {
                    enemyCoins = (1 + thievery) * multiplier;
                }
				break;
			}
			case 2:
			{
				if(!coinPenalty)
				{
				    enemyCoins = (Random.Range(4, 6) + thievery) * multiplier;
			    }
			    else
			    {
			        enemyCoins = (2 + thievery) * multiplier;
			    }
			    break;
			}
			case 3:
			{
				if(!coinPenalty)
				{
				    enemyCoins = (Random.Range(6, 8) + thievery) * multiplier;
				}
				else
				{
				    enemyCoins = (3 + thievery) * multiplier;
				}
				break;
			}
			case 4:
			{
				if(!coinPenalty)
				{
				    enemyCoins = (Random.Range(8, 10) + thievery) * multiplier;
				}
				else
				{
				    enemyCoins = (4 + thievery) * multiplier;
				}
				break;
			}
			case 5:
			{
			    if(!coinPenalty)
			    {
				    enemyCoins = (Random.Range(10, 12) + thievery) * multiplier;
				}
				else
				{
					enemyCoins = (5 + thievery) * multiplier;
				}
				break;
			}
		}
		// A thief triples the award again, so 16 becomes 48.
		if(!thief)
		{
			coinCount += enemyCoins;
			coinTotal += enemyCoins;
		}
		else
		{
			coinCount += (enemyCoins * 3);
			coinTotal += (enemyCoins * 3);
		}
		// Only the label changes here; nothing is saved.
		coinLabel.text = coinCount.ToString();
	}

	public void AddGem()
	{
		gemCount += 1;
		PlayerPrefs.SetInt("GemTotal", gemCount);
    }

	/// <summary>
	/// In the tutorial the reward is a fixed 10 coins; otherwise it is a random amount.
	/// </summary>
	public IEnumerator AddTreasure()
	{
		if(GameManager.instance.tutorial == true)
		{
			coinCount += 10;
			coinTotal += 10;
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
			coinLabel.text = coinCount.ToString();
			yield return new WaitForSeconds(1f);
			Player_Particles.instance.DisableCoins();
		}
		else
		{
			Player_Particles.instance.EnableCoins();
		    if(GameManager.instance.tutorial == false)
		    {
			    // The integer overload excludes the upper bound, so this gives 5 to 39.
			    int randomCoin = Random.Range(5, 40);
			    coinCount += randomCoin;
			    coinTotal += randomCoin;
			    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
			    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
			    coinLabel.text = coinCount.ToString();
			    yield return new WaitForSeconds(1f);
			    Player_Particles.instance.DisableCoins();
		    }
		}
    }

	public IEnumerator AddNimusTreasure()
	{
		// Gives 100–499 coins and 1 or 2 gems.
		int treasure = Random.Range(100, 500);
		int gem = Random.Range(1, 3);
		Player_Particles.instance.EnableCoins();
		coinCount += treasure;
		coinTotal += treasure;
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
		coinLabel.text = coinCount.ToString();
		Player_Particles.instance.EnableGem();
		gemCount += gem;
		PlayerPrefs.SetInt("GemTotal", gemCount);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
		// Effects stay visible for one second before they are switched off.
		yield return new WaitForSeconds(1f);
		Player_Particles.instance.DisableGem();
		Player_Particles.instance.DisableCoins();
    }

	public void GameOverAddCoin()
	{
		// The record changes only when this run is strictly higher.
		if(StatsManager.instance.mostCoins < coinCount)
		{
			StatsManager.instance.mostCoins = coinCount;
			PlayerPrefs.SetInt("MostCoins", coinCount);
		}
		StatsManager.instance.totalCoins += coinCount;
		PlayerPrefs.SetInt("TotalCoinsStat", StatsManager.instance.totalCoins);
		// The only place where coinTotal is written to storage.
		PlayerPrefs.SetInt("CoinTotal", coinTotal);
		coinLabelGameOverTotal.text = coinTotal.ToString();
	}

	public void ResetCoins()
	{
		// Reloading the saved total discards run coins that were not yet saved by GameOverAddCoin.
		coinTotal = PlayerPrefs.GetInt("CoinTotal");
		coinCount = 0;
		coinLabel.text = coinCount.ToString();
	}
}
