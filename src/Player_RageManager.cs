using UnityEngine;

/// <summary>
/// The hero's side of rage. armorMaterial and hairMaterial are the armor and hair pieces whose
/// materials RageManager and GameManager swap (indices 0-5). While the hero runs, the meter gains
/// one RageManager.AddRage every rageInterval seconds. The first time it fills while tutorial is
/// set, the rage tutorial prompt (tutorialObjects[4]) is shown and play is held until
/// Button_RageTutorial hides it and sets timeScale back to 1.
/// </summary>
public class Player_RageManager : MonoBehaviour
{
	public static Player_RageManager instance;

	public GameObject[] armorMaterial;
	public GameObject[] hairMaterial;
	[System.NonSerialized]
	public bool tutorial;
	// At 0.5 s the 200 calls of a multiplier of 1 fill the meter in 100 s, at 4 in 25 s.
	public float rageInterval = 0.5f;
	float rageTimer;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (Player_Controller.instance.state == "Running" && RageManager.instance.canAddRage)
		{
			rageTimer += Time.deltaTime;
			if (rageTimer >= rageInterval)
			{
				rageTimer = 0f;
				RageManager.instance.AddRage();
				if (!RageManager.instance.canAddRage && tutorial)
				{
					tutorial = false;
					UIManager.instance.EnableTutorialUI();
					UIManager.instance.tutorialObjects[4].SetActive(true);
					// Near zero like the other tutorial prompts.
					Time.timeScale = 0.0001f;
				}
			}
		}
	}
}
