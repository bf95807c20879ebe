/*
 * Kills the player when the player falls into this trigger net. It freezes the track, flags the
 * fall, sets the Dead state, plays a character-specific fall sound and starts the death coroutine.
 */
using UnityEngine;

public class DeathSafetyNet : MonoBehaviour
{

	void OnTriggerEnter (Collider collider)
	{
		// Once fall_off_cliff is set below, later entries skip this block, so the sound and
		// OnDeath run once per fall.
		if (!Player_Controller.instance.fall_off_cliff)
		{
			if(collider.tag == "Player")
			{
				TrackPool.instance.Frozen = true;
				
				Player_Controller.instance.fall_off_cliff = true;
				
				Player_Controller.instance.state = "Dead";
				
				
				// Any other activePlayer value still dies but plays no fall sound.
				if(GameManager.instance.activePlayer == "Sting")
				{
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerFall);	
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				
				
				{
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessFall);	
				}
				
				
				//player dies from net
				Player_Life.instance.StartCoroutine("OnDeath");
			}
			
		}
		
		
		
	}
}
