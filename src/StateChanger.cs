using UnityEngine;

/// <summary>
/// On triggers tagged "StateChanger". Entering one sets Player_Controller's state and sub_state,
/// and its running speed when ChangeRunningSpeed is on.
/// </summary>
public class StateChanger : MonoBehaviour {
	
	public string state;
	public string sub_state;
	public bool ChangeRunningSpeed;
	public float running_speed;

}
