/*
 * Flies the main camera along its path for 10 seconds while the clock gnome walks the "Gnome" path
 * for 7, facing its direction of travel; LateUpdate aims the camera at focalPoint. PlayCutscene
 * needs Awake to have set instance first.
 */
using UnityEngine;

public class Cutscene7 : MonoBehaviour
{
    public static Cutscene7 instance;
    public Transform focalPoint;
    public GameObject clockGnome;

    void Awake()
    {
        instance = this;
    }

    public static void PlayCutscene()
    {
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
        iTween.MoveTo(instance.clockGnome, iTween.Hash("path", iTweenPath.GetPath("Gnome"), "time", 7, "orienttopath", true, "lookTime", 2.0, "easeType", iTween.EaseType.easeInOutSine));
	}
    
    void LateUpdate()
    {
        Camera.main.transform.LookAt(focalPoint);
    }
}
