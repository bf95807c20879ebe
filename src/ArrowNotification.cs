/*
 * Pulses this object's scale on each enable, growing from the start size to the end size over half
 * a second, then shrinking back.
 */
using UnityEngine;
using System.Collections;

public class ArrowNotification : MonoBehaviour
{
	void OnEnable()
	{
		StartCoroutine(ArrowSize());
	}

	IEnumerator ArrowSize()
	{
		Vector3 startSize = new Vector3(87.75f,
									51f,
									1f);
		Vector3 endSize = new Vector3(105.3f,
									60.2f,
									1f);

		transform.localScale = startSize;
		for(float t = 0.0f; t < 0.5f; t += Time.deltaTime)
		{
			transform.localScale = Vector3.Lerp(startSize, endSize, t/0.5f);
			yield return null;
		}

		for(float t = 0.0f; t < 0.5f; t += Time.deltaTime)
		{
			transform.localScale = Vector3.Lerp(endSize, startSize, t/0.5f);
			yield return null;
		}

		// Restarting itself makes the pulse repeat endlessly.
		StartCoroutine(ArrowSize());
	}
}
