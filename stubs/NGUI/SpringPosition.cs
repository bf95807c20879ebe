// Stand-in for NGUI 2.x SpringPosition: springs an object's local position to a target, then switches itself off.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Transform t = transform;
		t.localPosition = Vector3.Lerp(t.localPosition, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		if ((t.localPosition - target).sqrMagnitude < 0.0001f)
		{
			t.localPosition = target;
			enabled = false;
		}
	}
}
