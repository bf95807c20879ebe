using UnityEngine;

/// <summary>
/// On trigger colliders tagged "DeathObstacle"; Player_Controller reads the kind.
/// </summary>
public class DeathObstacle : MonoBehaviour {
	
	public DeathObstacleType dot;

}
