using UnityEngine;

/// <summary>
/// Nimus, the pursuer. From the "Intro" state, set as a run starts, it runs behind the hero: it
/// starts distance behind and drops back or closes in as the hero runs faster or slower than its
/// own speed.
/// </summary>
public class Nimus_Controller : MonoBehaviour
{
	[System.NonSerialized]
	public float speed;
	[System.NonSerialized]
	public string state = "Idle";
	public float distance = 20f;
	float gap;
	Vector3 startPosition;
	Quaternion startRotation;

	void Awake()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
		gap = distance;
	}

	void Update()
	{
		if (state == "Intro" && !TrackPool.instance.Frozen)
		{
			Transform hero = Player_Controller.instance.transform;
			gap += (Player_Controller.instance.running_speed - speed) * Time.deltaTime;
			transform.position = hero.position - hero.forward * gap;
			transform.LookAt(hero);
		}
	}

	/// <summary>
	/// Back to its start pose, standing.
	/// </summary>
	public void ResetNimusController()
	{
		state = "Idle";
		gap = distance;
		transform.position = startPosition;
		transform.rotation = startRotation;
	}
}
