/*
 * Gives the sound effects one shared entry point: Awake stores the component in instance and sets
 * its AudioSource's volume, and other scripts then pick a clip from these fields and play it on
 * that source, as Enemy.Act does with PlayOneShot.
 */
using UnityEngine;

/// <summary>
/// The sound effects, played through the AudioSource on the same object, at the volume the
/// options screen saved (1 until then).
/// </summary>
public class AudioSound : MonoBehaviour
{
	/// <summary>
	/// Null until this object's Awake has run.
	/// </summary>
	public static AudioSound instance;

	public AudioClip coinsBattle;
	public AudioClip coinsMenu;
	public AudioClip enemyBlock;
	public AudioClip enemyHit;
	public AudioClip equipSound;
	public AudioClip favorGods;
	public AudioClip frenziedBlade;
	public AudioClip gemPowerup;
	public AudioClip groundSlam;
	public AudioClip jumpSound;
	public AudioClip levelUp;
	public AudioClip lionessAttack;
	public AudioClip lionessBackflip;
	public AudioClip lionessFall;
	public AudioClip lionessHit;
	public AudioClip lionessJump;
	public AudioClip lionessSwipe1;
	public AudioClip lionessSwipe2;
	public AudioClip lionessSwipe3;
	public AudioClip needMoreCoin;
	public AudioClip nimus_Storm;
	public AudioClip playerDazed;
	public AudioClip playerFall;
	public AudioClip playerGotHit;
	public AudioClip playerStomp;
	public AudioClip playerStumble;
	public AudioClip powerUpFull;
	public AudioClip protection;
	public AudioClip slide;
	public AudioClip stingAttack1;
	public AudioClip stingAttack2;
	public AudioClip weaponSelect;
	public AudioClip weaponSwoosh;

	void Awake()
	{
		instance = this;
		// PlayOneShot scales each clip by this source volume, so every effect played here follows
		// the saved setting.
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume", 1f);
	}
}
