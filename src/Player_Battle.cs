/*
 * Holds the active character's damage, loaded at start from PlayerPrefs under Damage_ plus the
 * character name, or 1 when nothing is saved.
 */
using UnityEngine;

public class Player_Battle : MonoBehaviour
{
	public static Player_Battle instance;
	
	public int damage;
	
	void Awake()
	{
		instance = this;	
	}
	
	// Use this for initialization
	void Start ()
	{
		
		if(PlayerPrefs.HasKey("Damage_"+ GameManager.instance.activePlayer)){
			
			damage = PlayerPrefs.GetInt("Damage_"+ GameManager.instance.activePlayer);
		}
		else{
			
			damage = 1;	
		}
		
	}
	
	
}
