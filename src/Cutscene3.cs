/*
 * Slows time to 0.2, plays BombThrow on nimus, flies the camera along its path and brightens
 * pointLight, while LateUpdate keeps the camera aimed at focalPoint. The static entry point
 * reaches the component through instance, which Awake sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cutscene3 : MonoBehaviour
{
    public static Cutscene3 instance;
    public Transform focalPoint;
    public Light pointLight;
    public GameObject nimus;

    void Awake()
    {
        instance = this;
    }

    public static void PlayCutscene()
    {
        Time.timeScale = 0.2f;
        instance.nimus.GetComponent<Animation>().Play("BombThrow");
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", iTween.EaseType.easeInOutSine));
        instance.StartCoroutine("FadeLight");
	}

    void LateUpdate()
    {
        Camera.main.transform.LookAt(focalPoint);
    }

    public IEnumerator FadeLight()
    {
        float t = 0;
        while(t < 8)
        {
            // t adds scaled deltaTime, so at a timeScale of 0.2 the blend factor is 0.8t:
            // intensity climbs from 0.5 to 4 by t = 1.25 and holds there until t reaches 8.
            pointLight.intensity = Mathf.Lerp(0.5f, 4, t * 4 * Time.timeScale);
            t += Time.deltaTime;
            yield return null;
        }
    }
}
