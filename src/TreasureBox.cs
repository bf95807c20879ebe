/*
 * The player opens this chest by touching it while attacking, jump-attacking or in frenziedBlade.
 * Opening plays the animation, starts a treasure coroutine chosen by object name and hides the
 * light. Enabling the object closes and re-arms it.
 */
using UnityEngine;

public class TreasureBox : MonoBehaviour
{
	public ParticleRenderer lightFX;	

	
	/// <summary>
	/// Stops repeated scoring while the player stays inside; OnEnable sets it back to true.
	/// </summary>
	bool scoreTreasure = true;
	
	void OnTriggerStay (Collider collider)
	{
		if(collider.tag == "Player")
		{
			//open chest
			if (Player_Controller.instance.sub_state == "Attack" && scoreTreasure
				|| Player_Controller.instance.jumpAttack && scoreTreasure
				|| Player_Controller.instance.frenziedBlade && scoreTreasure)
			{
				//play anim
				GetComponent<Animation>().Play("box_open");
				
				
			
				// Only an object named exactly AnimatedBox runs AddTreasure; any other name runs
				// AddNimusTreasure.
				if (gameObject.name == "AnimatedBox")
				{
					CoinManager.instance.StartCoroutine("AddTreasure");
				}
				else {
				
					CoinManager.instance.StartCoroutine("AddNimusTreasure");
				}
				
				lightFX.enabled = false;
				
				scoreTreasure = false;
			}
		}	
	}
	
	void OnEnable()
	{
		GetComponent<Animation>().Play("box_close");
		lightFX.enabled = true;
		
		scoreTreasure = true;
	}
}
