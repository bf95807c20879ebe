/*
 * Plays the first cutscene by moving the camera along its path for 8 seconds and the player along
 * another for 10, while LateUpdate turns the camera toward focalPoint every frame.
 */
using UnityEngine;

public class Cutscene1 : MonoBehaviour
{
    public static Cutscene1 instance;
    public Transform focalPoint;
    public GameObject player;

    void Awake()
    {
        instance = this;
    }

    public void PlayCutscene()
    {
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", iTween.EaseType.easeInOutSine));
        iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("PlayerPath"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
	}

    void LateUpdate()
    {
        Camera.main.transform.LookAt(focalPoint);
    }
}
