/*
 * Unity component with no behavior; it only holds a viewCam Transform, assignable in the
 * Inspector.
 */
using UnityEngine;

public class GUI_Position : MonoBehaviour 
{	
	public Transform viewCam;
}
