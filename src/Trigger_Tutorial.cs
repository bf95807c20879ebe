/*
 * When a Player-tagged collider enters, disables its own collider so it fires once and starts
 * UIManager's EnableTutorialObjects coroutine; disabling the object re-arms it.
 */
using UnityEngine;

public class Trigger_Tutorial : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			GetComponent<Collider>().enabled = false;
			UIManager.instance.StartCoroutine("EnableTutorialObjects");
		}
	}

	private void OnDisable()
	{
		GetComponent<Collider>().enabled = true;
	}
}
