using UnityEngine;

/// <summary>
/// On the background object (tag "Background"). TrackPool sets its height per level: -400, and
/// -700 for level 3.
/// </summary>
public class SkyboxRotation : MonoBehaviour {
	
	public void SetPosition(float y)
	{
		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
	}
}
