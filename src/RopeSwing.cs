using UnityEngine;
using System.Collections;

/// <summary>
/// On a rope trigger (tag "RopeTrigger"). Player_Controller starts Swing when the hero jumps into
/// it and leaves the hero alone in state "RopeSwing", so Swing carries the hero to ropeEnd over
/// swingTime seconds and then hands back control in mid-air (Running / Jump).
/// </summary>
public class RopeSwing : MonoBehaviour {
	
	public Transform ropeEnd;
	public float swingTime = 1f;

	IEnumerator Swing()
	{
		Player_Controller pc = Player_Controller.instance;
		Vector3 start = pc.transform.position;
		if (GameManager.instance.activePlayer == "Sting")
		{
			pc.sting.Play("GrabVine");
		}
		else if (GameManager.instance.activePlayer == "Lioness")
		{
			pc.lioness.Play("L_VineSwing");
		}
		for (float t = 0f; t < swingTime; t += Time.deltaTime)
		{
			if (GameManager.instance.activePlayer == "Sting" && !pc.sting.isPlaying)
			{
				pc.sting.Play("HoldVineLoop");
			}
			pc.transform.position = Vector3.Lerp(start, ropeEnd.position, t / swingTime);
			yield return null;
		}
		pc.transform.position = ropeEnd.position;
		if (GameManager.instance.activePlayer == "Sting")
		{
			pc.sting.Play("JumpOffVine");
		}
		pc.state = "Running";
		pc.sub_state = "Jump";
		pc.EnableTap();
	}
}
