// Stand-in for iTween (tween library): Hash, MoveTo along a path over game time, Stop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }

	static readonly List<iTween> running = new List<iTween>();
	Vector3[] points;
	float length, duration, elapsed;
	EaseType ease;
	bool orientToPath;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves target along the points of "path" in "time" seconds; a new move replaces a running one.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Stop(target);
		iTween tween = target.AddComponent<iTween>();
		tween.points = (Vector3[])args["path"];
		for (int i = 1; i < tween.points.Length; i++) tween.length += Vector3.Distance(tween.points[i - 1], tween.points[i]);
		tween.duration = Convert.ToSingle(args["time"]);
		// Without easeType this stub moves linearly; iTween's own default ease is easeOutExpo.
		tween.ease = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
		tween.orientToPath = args.ContainsKey("orienttopath") && (bool)args["orienttopath"];
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.End();
	}

	public static void Stop()
	{
		foreach (iTween tween in running.ToArray()) tween.End();
	}

	void End()
	{
		enabled = false;
		Destroy(this);
	}

	void OnEnable() { running.Add(this); }

	void OnDisable() { running.Remove(this); }

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		if (ease == EaseType.easeInOutSine) t = (1f - Mathf.Cos(Mathf.PI * t)) / 2f;
		Vector3 before = transform.position;
		transform.position = PointAt(t * length);
		Vector3 step = transform.position - before;
		if (orientToPath && step.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(step);
		if (elapsed >= duration) End();
	}

	/// <summary>
	/// Walks straight segments between the nodes, where iTween follows a curved spline through
	/// them.
	/// </summary>
	Vector3 PointAt(float distance)
	{
		for (int i = 1; i < points.Length; i++)
		{
			float segment = Vector3.Distance(points[i - 1], points[i]);
			if (distance <= segment && segment > 0f) return Vector3.Lerp(points[i - 1], points[i], distance / segment);
			distance -= segment;
		}
		return points[points.Length - 1];
	}
}
