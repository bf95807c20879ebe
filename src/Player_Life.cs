using UnityEngine;
using System.Collections;

/// <summary>
/// The hero's lives in a run, from "Life_&lt;hero&gt;" (1 until a value has been saved), and the
/// deaths of the run, which set the price of the save-me offer.
/// </summary>
public class Player_Life : MonoBehaviour
{
	public static Player_Life instance;

	public int lifeCount;
	public int deathCount;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// A newly chosen hero starts with full lives and no deaths; its starting lives are saved as
	/// "Life_&lt;hero&gt;", which ScoreManager's no-hit achievements compare with.
	/// </summary>
	public void StartLife()
	{
		deathCount = 0;
		ResetLife();
		PlayerPrefs.SetInt("Life_" + GameManager.instance.activePlayer, lifeCount);
	}

	public void ResetLife()
	{
		if (PlayerPrefs.HasKey("Life_" + GameManager.instance.activePlayer))
		{
			lifeCount = PlayerPrefs.GetInt("Life_" + GameManager.instance.activePlayer);
		}
		else
		{
			lifeCount = 1;
		}
	}

	/// <summary>
	/// A hit costs one life; losing the last one is a death. The stumble, daze and grace period
	/// are Player_Controller's.
	/// </summary>
	public void PlayerHit()
	{
		lifeCount--;
		if (lifeCount == 0)
		{
			StartCoroutine("OnDeath");
		}
	}

	/// <summary>
	/// The run stops at once and the score stops counting. After 2 s, while the fall or the last
	/// stumble plays, the track freezes and the game-over UI opens on the save-me offer (in the
	/// tutorial, EnableGameOverUI revives the hero instead).
	/// </summary>
	IEnumerator OnDeath()
	{
		deathCount++;
		Player_Controller.instance.state = "Dead";
		ScoreManager.instance.canCount = false;
		yield return new WaitForSeconds(2f);
		// Set again: a DeathWall hit sets Stunned after its fatal PlayerHit.
		Player_Controller.instance.state = "Dead";
		TrackPool.instance.Frozen = true;
		UIManager.instance.canShowGem = true;
		UIManager.instance.EnableGameOverUI();
	}
}
