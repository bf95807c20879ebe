/*
 * Copies the options screen into game state: clicking the tutorial checkbox sets the tutorial flag
 * in two managers, and every frame the three option sliders drive sensitivity, music volume and
 * sound volume.
 */
using UnityEngine;

public class Options_UI : MonoBehaviour
{
	void OnClick()
	{
		if (gameObject.name == "Checkbox_Tutorial")
		{
			if (GetComponent<UICheckbox>().isChecked == true)
			{
				GameManager.instance.tutorial = true;
				Player_RageManager.instance.tutorial = true;
			}
			else
			{
				GameManager.instance.tutorial = false;
				Player_RageManager.instance.tutorial = false;
			}
		}
	}
	
	void Update()
	{
		Player_Controller.instance.sensitivity = UIManager.instance.optionSliders[0].sliderValue;
		AudioMusic.instance.GetComponent<AudioSource>().volume = UIManager.instance.optionSliders[1].sliderValue;
		AudioSound.instance.GetComponent<AudioSource>().volume = UIManager.instance.optionSliders[2].sliderValue;
	}
}
