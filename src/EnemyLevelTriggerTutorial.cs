/*
 * When the player enters this trigger, waits one second and then, unless the player is stunned or
 * dead, shows only tutorial object 7 and nearly freezes time until a click restores it.
 */
using UnityEngine;
using System.Collections;

public class EnemyLevelTriggerTutorial : MonoBehaviour {

	void OnTriggerEnter(Collider collider){
		if(collider.tag == "Player"){
			StartCoroutine(ShowUI(1f));
		}
	}
	
	IEnumerator ShowUI(float time){
		yield return new WaitForSeconds(time);
		if(Player_Controller.instance.state != "Stunned" && Player_Controller.instance.state != "Dead"){
			UIManager.instance.EnableTutorialUI();
			foreach(GameObject tutorialObject in UIManager.instance.tutorialObjects){
				if(UIManager.instance.tutorialObjects[7]!=tutorialObject){
					tutorialObject.SetActive(false);
				}
			}
			UIManager.instance.tutorialObjects[7].SetActive(true);
			Time.timeScale = 0.0001f;
		}
		
	}
	
	void OnClick(){
		Time.timeScale = 1f;
		UIManager.instance.tutorialObjects[7].SetActive(false);
	}
}
