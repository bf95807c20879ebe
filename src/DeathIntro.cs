/*
 * Entering this trigger as the player sets up a new level. Unless that new level is 1, it also
 * switches the music and starts the intro-scenery shutdown.
 */
using UnityEngine;

public class DeathIntro : MonoBehaviour
{

	void OnTriggerEnter (Collider collider)
	{
		if (collider.tag == "Player") 
		{
			TrackPool.instance.SetupNewLevel();
			
			// CurrentLevel is read after SetupNewLevel, so this tests the level that was just set
			// up.
			if(TrackPool.instance.CurrentLevel != 1)
			{
				AudioMusic.instance.StartCoroutine("SwitchMusic");	
				
				//disable the old intro scenery
				GameManager.instance.StartCoroutine("DeactivateIntroScenery",6.0f);
			}
		}	
	}
}
