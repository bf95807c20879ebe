using UnityEngine;

/// <summary>
/// On the Nimus objects of GameManager.nimus2_3. Reset puts one back where the scene placed it;
/// TrackPool.Reset calls it before switching the object off.
/// </summary>
public class NimusReset : MonoBehaviour {
	
	Vector3 startPosition;
	Quaternion startRotation;

	void Awake()
	{
		startPosition = transform.localPosition;
		startRotation = transform.localRotation;
	}

	public void Reset()
	{
		transform.localPosition = startPosition;
		transform.localRotation = startRotation;
	}
}
