// Stand-in for the Input.Touches gesture plugin (IT_Gesture, SwipeInfo, Tap): a scene detector that turns touches into swipes and taps.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IT_Gesture : MonoBehaviour
{
	// A touch that ends farther than this (pixels) from where it began is a swipe; a nearer one is a tap.
	public static float swipeMinDistance = 30f;

	public static event Action<SwipeInfo> onSwipeE;
	public static event Action<Tap> onMultiTapE;

	static IT_Gesture() { Engine.Resetting += () => { onSwipeE = null; onMultiTapE = null; }; }

	readonly Dictionary<int, Vector2> starts = new Dictionary<int, Vector2>();

	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			Vector2 start;
			if (touch.phase == TouchPhase.Began)
			{
				starts[touch.fingerId] = touch.position;
			}
			else if (touch.phase == TouchPhase.Canceled)
			{
				starts.Remove(touch.fingerId);
			}
			else if (touch.phase == TouchPhase.Ended && starts.TryGetValue(touch.fingerId, out start))
			{
				starts.Remove(touch.fingerId);
				Vector2 delta = touch.position - start;
				if (delta.magnitude > swipeMinDistance)
				{
					float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg;
					if (angle < 0f) angle += 360f;
					if (onSwipeE != null) onSwipeE(new SwipeInfo(angle));
				}
				else if (onMultiTapE != null)
				{
					onMultiTapE(new Tap(touch.tapCount));
				}
			}
		}
	}
}

public class SwipeInfo
{
	// Direction of the swipe in degrees, 0 = right, 90 = up (screen y grows upward), in [0, 360).
	public float angle;

	public SwipeInfo(float angle) { this.angle = angle; }
}

public class Tap
{
	public int count;

	public Tap(int count) { this.count = count; }
}
