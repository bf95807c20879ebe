/*
 * PlayCutscene flies the main camera along its path over 10 seconds, and the component's
 * LateUpdate keeps the camera aimed at focalPoint.
 */
using UnityEngine;

public class Cutscene6 : MonoBehaviour
{
    public Transform focalPoint;

    public static void PlayCutscene()
    {
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
	}

    void LateUpdate()
    {
        Camera.main.transform.LookAt(focalPoint);
    }
}
