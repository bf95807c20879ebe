using UnityEngine;

public class Trigger_Tutorial : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			// Disarmed after one entry; OnDisable re-arms the zone.
			base.GetComponent<Collider>().enabled = false;
			// Runs on UIManager by method name, which must match exactly.
			UIManager.instance.StartCoroutine("EnableTutorialObjects");
		}
	}

	private void OnDisable()
	{
		base.GetComponent<Collider>().enabled = true;
	}
}
