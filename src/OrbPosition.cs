/*
 * On start, moves this object to local (-5, 4), keeping its z, when the UI reports a 1136x640
 * layout.
 */
using UnityEngine;

public class OrbPosition : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		if (UIManager.instance.is1136x640)
		{
			transform.localPosition = new Vector3(-5.0f, 4.0f, transform.localPosition.z);
		}
		
	}
}
