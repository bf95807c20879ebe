/*
 * Gathers the hero's effect objects behind one instance that other scripts reach after Awake. Each
 * Enable or Disable method only sets one object's active flag, and DisableAllParticles turns all
 * fourteen off in one pass. Among these methods, only DisableAllParticles switches bossHalo off.
 */
using UnityEngine;

/// <summary>
/// The hero's effects, one GameObject each: every Enable/Disable pair switches its effect on and
/// off. The Disable methods are also Invoked by name, so they take no parameters.
/// </summary>
public class Player_Particles : MonoBehaviour
{
	public static Player_Particles instance;

	public GameObject gem;
	public GameObject leaves;
	public GameObject stars;
	public GameObject coins;
	public GameObject parry;
	public GameObject land;
	public GameObject protection;
	public GameObject swift;
	public GameObject thief;
	public GameObject favorGods;
	public GameObject faedora;
	public GameObject bossHalo;
	public GameObject revive;
	public GameObject levelUp;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Enabling an effect that is already active does nothing, so the effect does not restart; to
	/// replay it, it has to be switched off first, for instance by its Invoked Disable method.
	/// </summary>
	public void EnableGem() { gem.SetActive(true); }
	public void DisableGem() { gem.SetActive(false); }
	public void EnableLeaves() { leaves.SetActive(true); }
	public void DisableLeaves() { leaves.SetActive(false); }
	public void EnableStars() { stars.SetActive(true); }
	public void DisableStars() { stars.SetActive(false); }
	public void EnableCoins() { coins.SetActive(true); }
	public void DisableCoins() { coins.SetActive(false); }
	public void EnableParry() { parry.SetActive(true); }
	public void DisableParry() { parry.SetActive(false); }
	public void EnableLand() { land.SetActive(true); }
	public void DisableLand() { land.SetActive(false); }
	public void EnableProtection() { protection.SetActive(true); }
	public void DisableProtection() { protection.SetActive(false); }
	public void EnableSwift() { swift.SetActive(true); }
	public void DisableSwift() { swift.SetActive(false); }
	public void EnableThief() { thief.SetActive(true); }
	public void DisableThief() { thief.SetActive(false); }
	public void EnableFavorGods() { favorGods.SetActive(true); }
	public void DisableFavorGods() { favorGods.SetActive(false); }
	public void EnableFaedora() { faedora.SetActive(true); }
	public void DisableFaedora() { faedora.SetActive(false); }
	public void EnableBossHalo() { bossHalo.SetActive(true); }
	public void EnableRevive() { revive.SetActive(true); }
	public void DisableRevive() { revive.SetActive(false); }
	public void EnableLevelUp() { levelUp.SetActive(true); }
	public void DisableLevelUp() { levelUp.SetActive(false); }

	public void DisableAllParticles()
	{
		// The array is rebuilt on each call from the current field values, so an unassigned field
		// stops the loop with an exception and leaves the effects after it on. Switching off an
		// effect that is already inactive changes nothing.
		foreach (GameObject g in new GameObject[] { gem, leaves, stars, coins, parry, land, protection, swift, thief, favorGods, faedora, bossHalo, revive, levelUp })
		{
			g.SetActive(false);
		}
	}
}
