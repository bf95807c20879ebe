/*
 * Runs the title intro: the camera flies a 10-second path while the dragon performs, two logo
 * elements fade in, and then the menu UI appears; a click can skip straight to the same end state.
 * Start hides the UI and starts the Intro coroutine, which in turn starts FadeIn. LateUpdate keeps
 * the camera aimed at the player and handles the skip. Whichever path finishes first clears
 * canEndIntro, so the end state is applied only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camera_IntroFlyBy : MonoBehaviour
{
    public DragonController dragon;
    /// <summary>
    /// This stays true until the intro ends either way, and while it is true a mouse click skips
    /// the intro.
    /// </summary>
    bool canEndIntro = true;

    void Start()
    {
        // The trigger collider exists only during the intro and is destroyed when it ends or is
        // skipped.
        gameObject.AddComponent<BoxCollider>();
        gameObject.GetComponent<Collider>().isTrigger = true;

        foreach(GameObject go in UIManager.instance.mainUIAssets)
        {
            // Every main UI asset except indices 2 and 4 is hidden; those two stay active but have
            // their renderers disabled so that FadeIn can reveal them.
            if(go != UIManager.instance.mainUIAssets[2] && go != UIManager.instance.mainUIAssets[4])
                go.SetActive(false);
        }
        
        UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled = false;
        UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled = false;

        StartCoroutine("Intro");
    }

    IEnumerator Intro()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("CameraIntro"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));

        dragon.DragonIntro();
        // The waits add up to 10 seconds (4 + 1 + 5), which matches the length of the camera path
        // tween.
        yield return new WaitForSeconds(4);
        dragon.StartCoroutine("Fire");
        yield return new WaitForSeconds(1);
        UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled = true;
        UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled = true;
        StartCoroutine("FadeIn");
        yield return new WaitForSeconds(5);
        dragon.ResetPosition();
        UIManager.instance.mainUIAssets[5].SetActive(true);
        Destroy(GetComponent<Collider>());

        // A saved Sting or Lioness key shows the fuller menu, meaning every asset except 0, 1, 3
        // and 6, plus the discount UI; otherwise only asset 3 is shown.
        if(PlayerPrefs.HasKey("Sting") || PlayerPrefs.HasKey("Lioness"))
        {
            foreach(GameObject go in UIManager.instance.mainUIAssets)
            {
                if(go != UIManager.instance.mainUIAssets[0] && go != UIManager.instance.mainUIAssets[1] && go != UIManager.instance.mainUIAssets[3] && go != UIManager.instance.mainUIAssets[6])
                    go.SetActive(true);
            }
            UIManager.instance.EnableDiscountUI();
        }
        else if(!PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness"))
        {
            UIManager.instance.mainUIAssets[3].SetActive(true);
        }

        Camera.main.farClipPlane = 55;
        canEndIntro = false;

    }

    void LateUpdate()
    {
        if(Player_Controller.instance != null)
            transform.LookAt(Player_Controller.instance.transform);

        if(Input.GetMouseButtonDown(0) && canEndIntro)
        {
            // The skip stops the sequence and the camera tween, snaps the camera to a fixed end
            // position and applies the same end state that Intro would have reached.
            StopCoroutine("Intro");
            StopCoroutine("FadeIn");
            iTween.Stop(gameObject);
            gameObject.transform.position = new Vector3(0, 7.634f, -60.77f);
            Destroy(GetComponent<Collider>());

            if(!PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness"))
            {
                UIManager.instance.mainUIAssets[3].SetActive(true);
            }
            else if(PlayerPrefs.HasKey("Sting") || PlayerPrefs.HasKey("Lioness"))
            {
                foreach(GameObject go in UIManager.instance.mainUIAssets)
                {
                    if(go != UIManager.instance.mainUIAssets[0] && go != UIManager.instance.mainUIAssets[1] && go != UIManager.instance.mainUIAssets[3] && go != UIManager.instance.mainUIAssets[6])
                        go.SetActive(true);
                }
                UIManager.instance.EnableDiscountUI();
            }

            Camera.main.farClipPlane = 55;
            dragon.ResetPosition();
            // Colours are forced to white because the fade may not have started yet, or is stopped
            // above.
            UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled = true;
            UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.white;
            UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled = true;
            UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.white;


            UIManager.instance.mainUIAssets[5].SetActive(true);
            canEndIntro = false;
        }
    }

    IEnumerator FadeIn()
    {
        Color logoStartColor = Color.clear;
        Color logoEndColor = Color.white;

        // t counts scaled time up to 5 seconds; at t = 2.5, both colours are halfway from clear to
        // white.
        for(float t = 0; t < 5; t += Time.deltaTime)
        {
            UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.Lerp(logoStartColor, logoEndColor, t / 5.0f);
            UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.Lerp(logoStartColor, logoEndColor, t / 5.0f);
            yield return null;
        }

        // The loop exits before t / 5 reaches 1, so full white is set explicitly afterwards.
        UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = logoEndColor;
        UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = logoEndColor;

    }
}
