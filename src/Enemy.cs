using UnityEngine;

/// <summary>
/// An enemy on the track. It sits on the parent of its KillTrigger and DeathObstacle triggers,
/// which PiecePrefab re-arms and Player_Controller disarms, and needs an Animation with the clips
/// Idle, Attack, Parry and Die; state names the clip last played. A sound plays only when the
/// hero's side has set playSound.
/// </summary>
public class Enemy : MonoBehaviour
{
	public int level = 1;
	public AudioClip attackSound;
	public AudioClip parrySound;
	public AudioClip dieSound;
	[System.NonSerialized]
	public bool Dead;
	[System.NonSerialized]
	public string state = "Idle";
	[System.NonSerialized]
	public Vector3 LocalStart;
	[System.NonSerialized]
	public Quaternion savedRotation;
	[System.NonSerialized]
	public bool playSound;

	void Awake()
	{
		LocalStart = transform.localPosition;
		savedRotation = transform.localRotation;
	}

	/// <summary>
	/// Back to its saved pose, alive.
	/// </summary>
	public void Init()
	{
		Dead = false;
		state = "Idle";
		transform.localPosition = LocalStart;
		transform.localRotation = savedRotation;
		GetComponent<Animation>().Play("Idle");
	}

	public void Attack()
	{
		Act("Attack", attackSound);
	}

	public void Parry()
	{
		Act("Parry", parrySound);
	}

	/// <summary>
	/// A kill counts in the run's killCount, which GameManager saves at game over.
	/// </summary>
	public void Die()
	{
		Dead = true;
		StatsManager.instance.killCount++;
		Act("Die", dieSound);
	}

	void Act(string clip, AudioClip sound)
	{
		state = clip;
		GetComponent<Animation>().Play(clip);
		if (playSound)
		{
			playSound = false;
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}
}
