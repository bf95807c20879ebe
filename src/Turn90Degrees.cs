/*
 * Component holding one TriggerState value, set on its GameObject.
 */
using UnityEngine;

public class Turn90Degrees : MonoBehaviour {
	
	public TriggerState tState;

}
