/*
 * Loops idle clips on a character icon, with the clips chosen by the object's name, and offers a
 * one-off selection clip and a timed sound sequence. Update starts Animate whenever
 * canStartAnimation is set and clears the flag at once, so only one loop runs. Animate sets the
 * flag again after its last clip, which starts the next round. Taunt stops that loop, plays its
 * own clip and then hands control back through the same flag.
 */
using UnityEngine;
using System.Collections;

public class IconAnimation_Idle : MonoBehaviour
{
	/// <summary>
	/// Gate between Update and the coroutines: true means no idle sequence is running and the next
	/// frame should start one.
	/// </summary>
	private bool canStartAnimation = true;
	
	void OnEnable()
	{
		canStartAnimation = true;
	}
	
	void OnDisable()
	{
		canStartAnimation = false;
	}

	void Update()
	{
		if (canStartAnimation)
		{
			// Started by name so that Taunt can stop it with StopCoroutine("Animate"), since the
			// string form stops only coroutines started this way.
			StartCoroutine("Animate");
			canStartAnimation = false;
		}
	}
	
	IEnumerator Animate()
	{
		// For a name in neither group the coroutine does nothing and the flag stays false, so no
		// further round starts until OnEnable.
		if (gameObject.name == "Sting1_Icon" || gameObject.name == "Sting2_Icon" || gameObject.name == "Sting3_Icon")
		{
			GetComponent<Animation>().CrossFade("Idle2");
			// Each wait lasts one clip length, so the cross-fades play back to back: Idle2 twice,
			// then Idle3.
			yield return new WaitForSeconds(GetComponent<Animation>()["Idle2"].length);
			
			GetComponent<Animation>().CrossFade("Idle2");
			yield return new WaitForSeconds(GetComponent<Animation>()["Idle2"].length);
			
			GetComponent<Animation>().CrossFade("Idle3");
			yield return new WaitForSeconds(GetComponent<Animation>()["Idle3"].length);
			
			canStartAnimation = true;
		}
		else if (gameObject.name == "Lioness1_Icon" || gameObject.name == "Lioness2_Icon" || gameObject.name == "Lioness3_Icon")
		{
			GetComponent<Animation>().CrossFade("L_Idle1");
			yield return new WaitForSeconds(GetComponent<Animation>()["L_Idle1"].length);
			
			GetComponent<Animation>().CrossFade("L_Idle1");
			yield return new WaitForSeconds(GetComponent<Animation>()["L_Idle1"].length);
			
			GetComponent<Animation>().CrossFade("L_Idle2");
			yield return new WaitForSeconds(GetComponent<Animation>()["L_Idle2"].length);
			
			canStartAnimation = true;
		}				
	}
	
	/// <summary>
	/// Has an effect only when started with StartCoroutine. Clearing the flag keeps Update from
	/// restarting the idle loop while the selection clip plays.
	/// </summary>
	public IEnumerator Taunt()
	{
		StopCoroutine("Animate");
		canStartAnimation = false;
		
		if (gameObject.name == "Sting1_Icon" || gameObject.name == "Sting2_Icon" || gameObject.name == "Sting3_Icon")
		{
			GetComponent<Animation>().CrossFade("CharSelect");
			yield return new WaitForSeconds(GetComponent<Animation>()["CharSelect"].length);
			canStartAnimation = true;
		}
		else if (gameObject.name == "Lioness1_Icon" || gameObject.name == "Lioness2_Icon" || gameObject.name == "Lioness3_Icon")
		{
			GetComponent<Animation>().CrossFade("L_CharSelect");
			yield return new WaitForSeconds(GetComponent<Animation>()["L_CharSelect"].length);
			canStartAnimation = true;
		}	
	}
	
	public IEnumerator PlayerAudio()
	{
		if (GameManager.instance.activePlayer == "Lioness")
		{
			// The waits add up, so the last two Lioness sounds play together 1.9 s after the start
			// (0.2 + 0.5 + 0.6 + 0.6). The last two Sting sounds play together at 1.2 s.
			yield return new WaitForSeconds(0.2f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessSwipe1);
			yield return new WaitForSeconds(0.5f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessSwipe2);
			yield return new WaitForSeconds(0.6f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessBackflip);
			yield return new WaitForSeconds(0.6f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessSwipe3);
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessAttack);
		}
		else if (GameManager.instance.activePlayer == "Sting")
		{
			yield return new WaitForSeconds(0.2f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.stingAttack1);
			yield return new WaitForSeconds(1.0f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.stingAttack2);
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
		}
	}
}
