/*
 * Offers a paid revive after death, priced in gems by Player_Life's deathCount and limited by a
 * five-second timer. OnEnable hides the pause buttons, starts DrainSlider and shows the price.
 * OnClick charges CoinManager.gemCount and either revives through GameManager or opens game over
 * if the player is short. Update starts game over once the slider reaches 0. The prices in
 * OnEnable and OnClick are two separate tables and must stay in step: 3, 5, 10, 15 and 20 for
 * deaths 1 to 5, and 30 from 6 on.
 */
using UnityEngine;
using System.Collections;

public class Button_GemRevive : MonoBehaviour {

    public UISlider gemSlider;
    public UILabel gemLabel;

    void OnEnable()
    {
        foreach (GameObject pauseButton in UIManager.instance.pauseButtons)
        {
            pauseButton.SetActive(false);
        }
        StartCoroutine("DrainSlider");
        // Every deathCount of 6 or more shares the top price of 30.
        if (Player_Life.instance.deathCount >= 6)
        {
            gemLabel.text = "x30";
        }
        else
        {
            // A deathCount below 1 matches no case, so the label keeps whatever text it had
            // before.
            switch (Player_Life.instance.deathCount)
            {
                case 1:
                    gemLabel.text = "x3";
                    break;
                case 2:
                    gemLabel.text = "x5";
                    break;
                case 3:
                    gemLabel.text = "x10";
                    break;
                case 4:
                    gemLabel.text = "x15";
                    break;
                case 5:
                    gemLabel.text = "x20";
                    break;
            }
        }
    }

    IEnumerator DrainSlider()
    {
        // Reset to full so each enable restarts the five-second countdown.
        gemSlider.sliderValue = 1;

        for (float t = 0; t < 5f; t += Time.deltaTime)
        {
            // After 2 s, t/5 is 0.4 and the slider shows 0.6.
            gemSlider.sliderValue = Mathf.Lerp(1, 0, t / 5);
            yield return null;
        }
        // The loop ends before t/5 reaches 1; this exact 0 is the value Update waits for.
        gemSlider.sliderValue = 0;
    }

    void OnClick()
    {
        // The price is checked against the in-memory gemCount, not the saved GemTotal.
        if (Player_Life.instance.deathCount >= 6)
        {
            if (CoinManager.instance.gemCount >= 30)
            {
                CoinManager.instance.gemCount -= 30;
                Revive();
            }
            else
            {
                Die();
            }
        }
        else
        {
            // With deathCount below 1, no case matches and the click does nothing.
            switch (Player_Life.instance.deathCount)
            {
                case 1:
                    if (CoinManager.instance.gemCount >= 3)
                    {
                        CoinManager.instance.gemCount -= 3;
                        Revive();
                    }
                    else
                    {
                        Die();
                    }
                    break;
                case 2:
                    if (CoinManager.instance.gemCount >= 5)
                    {
                        CoinManager.instance.gemCount -= 5;
                        Revive();
                    }
                    else
                    {
                        Die();
                    }
                    break;
                case 3:
                    if (CoinManager.instance.gemCount >= 10)
                    {
                        CoinManager.instance.gemCount -= 10;
                        Revive();
                    }
                    else
                    {
                        Die();
                    }
                    break;
                case 4:
                    if (CoinManager.instance.gemCount >= 15)
                    {
                        CoinManager.instance.gemCount -= 15;
                        Revive();
                    }
                    else
                    {
                        Die();
                    }
                    break;
                case 5:
                    if (CoinManager.instance.gemCount >= 20)
                    {
                        CoinManager.instance.gemCount -= 20;
                        Revive();
                    }
                    else
                    {
                        Die();
                    }
                    break;
            }
        }
    }

    void Revive()
    {
        // Saves the reduced count so the spent gems stay spent after a restart.
        PlayerPrefs.SetInt("GemTotal", CoinManager.instance.gemCount);
        // Started on GameManager, so the coroutine belongs to that object rather than to this
        // button.
        GameManager.instance.StartCoroutine("RevivePlayer");
    }

    void Die()
    {
        UIManager.instance.canGetGem = true;

        UIManager.instance.EnableGameOverUI();
    }

    void Update()
    {
        // The exact comparison works because DrainSlider sets exactly 0 when it finishes.
        if (gemSlider.sliderValue == 0)
        {
            AudioMusic.instance.StartCoroutine("FadeMusic");
            GameManager.instance.StartCoroutine("ShowGameOverUI");
        }
    }
}
