using UnityEngine;
using System.Collections;

/// <summary>
/// The dragon of the title fly-by: DragonIntro sets it flying straight ahead, Fire shows its fire
/// for 2 s, ResetPosition puts it back where it started.
/// </summary>
public class DragonController : MonoBehaviour
{
	public GameObject fire;
	public float speed = 20f;
	bool flying;
	Vector3 startPosition;
	Quaternion startRotation;

	void Awake()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	void Update()
	{
		if (flying)
		{
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}

	public void DragonIntro()
	{
		flying = true;
	}

	IEnumerator Fire()
	{
		fire.SetActive(true);
		yield return new WaitForSeconds(2f);
		fire.SetActive(false);
	}

	public void ResetPosition()
	{
		flying = false;
		fire.SetActive(false);
		transform.position = startPosition;
		transform.rotation = startRotation;
	}
}
