using UnityEngine;
using System.Collections;

/// <summary>
/// On a track piece. invincibleCollider (a Renderer and a Collider) is the barrier that is up
/// while the hero is invincible or reviving. GameManager fades it out with FadeCollider near the
/// end of that time; the other callers only switch it off.
/// </summary>
public class SpawnAssets : MonoBehaviour {
	
	public GameObject invincibleCollider;

	Color shownColor;
	bool faded;

	void Awake()
	{
		if (invincibleCollider != null)
		{
			shownColor = invincibleCollider.GetComponent<Renderer>().material.color;
		}
	}

	// A piece taken from the pool starts with the barrier down.
	void OnEnable()
	{
		faded = false;
		if (invincibleCollider != null)
		{
			invincibleCollider.GetComponent<Renderer>().enabled = false;
			invincibleCollider.GetComponent<Collider>().enabled = false;
		}
	}

	// Raises the barrier while the hero is invincible (until ResetInvincible sets endInvincible)
	// or reviving, unless it has already been faded out in this spell or the hero is dead.
	void Update()
	{
		Player_Controller pc = Player_Controller.instance;
		if (invincibleCollider == null)
		{
			return;
		}
		if (!(pc.invincible && !pc.endInvincible) && !pc.revive)
		{
			faded = false;
		}
		else if (!faded && pc.state != "Dead")
		{
			invincibleCollider.GetComponent<Renderer>().material.color = shownColor;
			invincibleCollider.GetComponent<Renderer>().enabled = true;
			invincibleCollider.GetComponent<Collider>().enabled = true;
		}
	}

	IEnumerator FadeCollider()
	{
		faded = true;
		Material m = invincibleCollider.GetComponent<Renderer>().material;
		Color endColor = new Color(shownColor.r, shownColor.g, shownColor.b, 0f);
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			m.color = Color.Lerp(shownColor, endColor, t);
			yield return null;
		}
		invincibleCollider.GetComponent<Renderer>().enabled = false;
		invincibleCollider.GetComponent<Collider>().enabled = false;
	}
}
