using UnityEngine;

/// <summary>
/// On an enemy's trigger tagged "KillTrigger". deathTrigger is the same enemy's DeathObstacle
/// collider, which Player_Controller switches off once the enemy is dealt with.
/// </summary>
public class KillTrigger : MonoBehaviour {
	
	public Collider deathTrigger;

}
