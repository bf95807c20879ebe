/*
 * Drives the character selection scene: Update picks run, idle or selection-turn clips for both
 * models from two flags, and coroutines slide this object along z and play the chosen character's
 * attack sounds. Move1 sets canMoveCharacter for the length of its slide so that Update shows the
 * run clips, then clears it. Move2 waits, slides further and then switches the UI.
 */
using UnityEngine;
using System.Collections;

public class PlayerSelect : MonoBehaviour
{
	public bool canMoveCharacter;
	
	public bool canAttack;
	
	public Animation sting, lioness;	
	
	void Update()
	{
		if (canMoveCharacter == true)
		{
			lioness.CrossFade("L_Run");
			sting.CrossFade("Run");
		}
		else if (canMoveCharacter == false && canAttack == false)
		{
			lioness.CrossFade("L_Idle1");
			sting.CrossFade("Idle2");
		}
		else if (canAttack == true)
		{
			if (GameManager.instance.activePlayer == "Sting")
			{
				if (!sting.isPlaying)
				{
					sting["SelectionTurn"].wrapMode = WrapMode.ClampForever;
					sting.CrossFade("SelectionTurn");
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness")
			{
				if (!lioness.isPlaying)
				{
					lioness["L_SelectionTurn"].wrapMode = WrapMode.ClampForever;
					lioness.CrossFade("L_SelectionTurn");
				}
			}
			
		}
	}
	
	public IEnumerator Move1()
	{
        Vector3 startPos = transform.localPosition;
	
        Vector3 endPos = new Vector3(0, 0.41f, -72);
		
        var dist = Vector3.Distance(startPos, endPos);
        var moveSpeed = 20.0f;
		canMoveCharacter = true;
		
        // t grows by speed * deltaTime / distance, so the slide takes distance / 20 seconds; a
        // 40-unit trip lasts 2 s.
        for (var t = 0.0f; t < 1.0f; t += moveSpeed * Time.deltaTime / dist)
        {
 			transform.localPosition = Vector3.Lerp(startPos, endPos, t);
            yield return null;
        }
		
 		// The loop stops with t past 1 or just short of it, so the position is snapped to the
 		// exact target.
 		transform.localPosition = endPos;		
		canMoveCharacter = false;
	}
	
	public IEnumerator Move2(float moveSpeed)
	{
		// Any other activePlayer value skips the wait and starts moving at once.
		if (GameManager.instance.activePlayer == "Sting")
		{
			yield return new WaitForSeconds(3.0f);
		}
		else if (GameManager.instance.activePlayer == "Lioness")
		{
			yield return new WaitForSeconds(4.0f);
		}		
		
        // Unlike Move1, this slide leaves canMoveCharacter unchanged, so Update keeps whatever
        // clips the flags already select.
        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(0, 0.41f, -120);
		
        var dist = Vector3.Distance(startPos, endPos);
 
        for (var t = 0.0f; t < 1.0f; t += moveSpeed * Time.deltaTime/dist)
        {
            // gradually change the position over time
            transform.localPosition = Vector3.Lerp(startPos, endPos, t);
 
            // tell unity to wait until the next frame to keep going with this script
            yield return null;
        }
 
        // small cleanup; ensure the ending position is exactly what we want it to be
 		transform.localPosition = endPos;
		
		// Runs only after the slide has reached its end.
		UIManager.instance.EnableDiscountUI();
		UIManager.instance.DisablePlayerChoose();
	}
	
	public IEnumerator PlayerAudio()
	{
		if (GameManager.instance.activePlayer == "Lioness")
		{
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
