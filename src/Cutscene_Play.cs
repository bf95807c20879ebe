/*
 * Handles the cutscene scenes' buttons by acting on the clicked object's name. Play runs the
 * scene's cutscene, while Restart, NextScene and PreviousScene reset time to normal speed and load
 * a scene by build index. After Play is clicked, the buttons are hidden, the cutscene matched to
 * the build index starts a second later, and the buttons are restored 15 real seconds after the
 * click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cutscene_Play : MonoBehaviour
{
    public GameObject[] buttons;

    void OnClick()
    {
        if(gameObject.name == "Play")
        {
            StartCoroutine("Wait");
            StartCoroutine("Play");
		}

        else if(gameObject.name == "Restart")
        {
            // Cutscenes may leave time slowed, so normal speed is restored before any scene load.
            Time.timeScale = 1.0f;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }

        else if(gameObject.name == "NextScene")
        {
            Time.timeScale = 1.0f;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
        }

        else if(gameObject.name == "PreviousScene")
        {
            Time.timeScale = 1.0f;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 1);
        }

	}

    IEnumerator Play()
    {
        foreach(GameObject go in buttons)
        {
            if(go != null)
            {
                go.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
                go.transform.GetChild(1).GetComponent<UILabel>().text = null;
            }

        }
        yield return new WaitForSeconds(1);

        // Build indices 0 to 6 map to Cutscene1 through Cutscene7; any other index plays nothing.
        switch(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
        {
            case 0:
                Cutscene1.instance.PlayCutscene();
                break;

            case 1:
                Cutscene2.PlayCutscene();
                break;

            case 2:
                Cutscene3.PlayCutscene();
                break;

            case 3:
                Cutscene4.instance.PlayCutscene();
                break;

            case 4:
                Cutscene5.PlayCutscene();
                break;

            case 5:
                Cutscene6.PlayCutscene();
                break;

            case 6:
                Cutscene7.PlayCutscene();
                break;
        }
    }

    IEnumerator Wait()
    {
        // Real time is used because cutscenes slow timeScale; at 0.25, a scaled 15-second wait
        // would take 60 seconds.
        var start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + 15)
        {
            yield return null;
        }

        ActivateButtons();
    }

    void ActivateButtons()
    {
        Time.timeScale = 1.0f;
        foreach(GameObject go in buttons)
        {
            if(go != null)
            {
                go.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            }
        }
            // The labels are set by position without null checks, so buttons needs non-null
            // entries at indices 0 to 3.
            buttons[0].transform.GetChild(1).GetComponent<UILabel>().text = "Play";
            buttons[1].transform.GetChild(1).GetComponent<UILabel>().text = "Next";
            buttons[2].transform.GetChild(1).GetComponent<UILabel>().text = "Previous";
            buttons[3].transform.GetChild(1).GetComponent<UILabel>().text = "Restart";
        
	}
}
