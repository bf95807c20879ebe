/*
 * The button's own object name chooses the path. Button_NewGame opens character choice and hides
 * the main UI. Any other name resets the game, fades the logo, shows gameUI and hides mainButtons.
 */
using UnityEngine;

public class Button_Play : MonoBehaviour
{
    public GameObject gameUI;
    public GameObject[] mainButtons;

    void OnClick()
    {

        if ((gameObject.name != "Button_NewGame"))
        {
            GameManager.instance.ResetGame();
            GameManager.instance.StartCoroutine("FadeLogo");
            gameUI.SetActive(true);
            foreach (GameObject go in mainButtons)
            {
                go.SetActive(false);
            }
        }
        else
        {
            UIManager.instance.StartCoroutine("ChooseCharacter");
            UIManager.instance.DisableMainUI();
        }
    }
}
