/*
 * Slows game time to a quarter and moves the main camera along the "Camera" path over 8 seconds.
 */
using UnityEngine;

public class Cutscene2 : MonoBehaviour
{
    public static void PlayCutscene()
    {
        Time.timeScale = 0.25f;
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", iTween.EaseType.easeInOutSine));
	}
}
