/*
 * When clicked, grants the coin reward for the challenge named by this button's parent object,
 * records the claim in PlayerPrefs, and animates the new total. OnClick picks three things from
 * the parent name: the amount, a claim key and a reward label. It raises TotalCoinsStat, stores
 * the label in visibleLabel and starts CountUpCoin with the new total. CountUpCoin saves that
 * total, shrinks the reward label away, counts ChallengesManager's coin label up, restores the
 * label's size and asks ChallengesManager to refresh. CountUpGem runs the same animation for gems.
 * visibleLabel is the state the two halves share, so it must be set before either coroutine
 * starts.
 */
using System.Collections;
using UnityEngine;

public class Button_Collect : MonoBehaviour
{
    int gem;
    int coin;
    UILabel visibleLabel;

    void OnClick()
    {
        // Done first so repeated clicks cannot grant the reward twice. It is not re-enabled here,
        // and a parent name that matches no case still leaves the button disabled with nothing
        // granted.
        gameObject.GetComponent<Collider>().enabled = false;

        // Names must match exactly; "Challenge10" and "challenge10" are different cases.
        switch (transform.parent.name)
        {
            case "Challenge1":
                // This is the final total the count-up lands on, computed before any animation;
                // CountUpCoin saves it as CoinTotal before it animates.
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                // The lifetime stat is bumped at once, as CoinTotal is.
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);
                // Marks challenge 1 as claimed. Keys are zero-based, so ChallengeN writes
                // ChallengeReward{N-1}, and the stored value is just the key's own text.
                PlayerPrefs.SetString("ChallengeReward0", "ChallengeReward0");
                // Reward labels sit at odd indices: ChallengeN uses rewards[2N-1], so Challenge1
                // uses 1 and Challenge23 uses 45. The array needs at least 46 entries for the last
                // case.
                visibleLabel = ChallengesManager.instance.rewards[1].GetComponent<UILabel>();

                // visibleLabel must already be assigned, because StartCoroutine runs the coroutine
                // up to its first yield at once and it reads the label there.
                StartCoroutine("CountUpCoin", coin);
                break;
            // Every later case repeats the same four steps, changing only the amount, the key
            // number and the label index. Here that is 50 coins, ChallengeReward1 and rewards[3].
            case "Challenge2":
                coin = PlayerPrefs.GetInt("CoinTotal") + 50;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 50);

                PlayerPrefs.SetString("ChallengeReward1", "ChallengeReward1");
                visibleLabel = ChallengesManager.instance.rewards[3].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge3":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);

                PlayerPrefs.SetString("ChallengeReward2", "ChallengeReward2");
                visibleLabel = ChallengesManager.instance.rewards[5].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge4":
                coin = PlayerPrefs.GetInt("CoinTotal") + 250;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);

                PlayerPrefs.SetString("ChallengeReward3", "ChallengeReward3");
                visibleLabel = ChallengesManager.instance.rewards[7].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge5":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
                PlayerPrefs.SetString("ChallengeReward4", "ChallengeReward4");
                visibleLabel = ChallengesManager.instance.rewards[9].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge6":
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);
                PlayerPrefs.SetString("ChallengeReward5", "ChallengeReward5");
                visibleLabel = ChallengesManager.instance.rewards[11].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge7":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);

                PlayerPrefs.SetString("ChallengeReward6", "ChallengeReward6");
                visibleLabel = ChallengesManager.instance.rewards[13].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge8":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);

                PlayerPrefs.SetString("ChallengeReward7", "ChallengeReward7");
                visibleLabel = ChallengesManager.instance.rewards[15].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            // Challenge9 and Challenge18 give the largest amount, 1000 coins; with CoinTotal at
            // 40, the count-up target is 1040.
            case "Challenge9":
                coin = PlayerPrefs.GetInt("CoinTotal") + 1000;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 1000);

                PlayerPrefs.SetString("ChallengeReward8", "ChallengeReward8");
                visibleLabel = ChallengesManager.instance.rewards[17].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge10":
                coin = PlayerPrefs.GetInt("CoinTotal") + 200;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 200);
                PlayerPrefs.SetString("ChallengeReward9", "ChallengeReward9");
                visibleLabel = ChallengesManager.instance.rewards[19].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge11":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward10", "ChallengeReward10");
                visibleLabel = ChallengesManager.instance.rewards[21].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge12":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward11", "ChallengeReward11");
                visibleLabel = ChallengesManager.instance.rewards[23].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge13":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward12", "ChallengeReward12");
                visibleLabel = ChallengesManager.instance.rewards[25].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge14":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;

                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward13", "ChallengeReward13");
                visibleLabel = ChallengesManager.instance.rewards[27].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge15":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
                PlayerPrefs.SetString("ChallengeReward14", "ChallengeReward14");
                visibleLabel = ChallengesManager.instance.rewards[29].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge16":
                coin = PlayerPrefs.GetInt("CoinTotal") + 200;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 200);
                PlayerPrefs.SetString("ChallengeReward15", "ChallengeReward15");
                visibleLabel = ChallengesManager.instance.rewards[31].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge17":
                coin = PlayerPrefs.GetInt("CoinTotal") + 400;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 400);

                PlayerPrefs.SetString("ChallengeReward16", "ChallengeReward16");
                visibleLabel = ChallengesManager.instance.rewards[33].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge18":
                coin = PlayerPrefs.GetInt("CoinTotal") + 1000;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 1000);

                PlayerPrefs.SetString("ChallengeReward17", "ChallengeReward17");
                visibleLabel = ChallengesManager.instance.rewards[35].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge19":
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);
                PlayerPrefs.SetString("ChallengeReward18", "ChallengeReward18");
                visibleLabel = ChallengesManager.instance.rewards[37].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge20":
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);

                PlayerPrefs.SetString("ChallengeReward19", "ChallengeReward19");
                visibleLabel = ChallengesManager.instance.rewards[39].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge21":
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);
                PlayerPrefs.SetString("ChallengeReward20", "ChallengeReward20");
                visibleLabel = ChallengesManager.instance.rewards[41].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge22":
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);

                PlayerPrefs.SetString("ChallengeReward21", "ChallengeReward21");
                visibleLabel = ChallengesManager.instance.rewards[43].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge23":
                coin = PlayerPrefs.GetInt("CoinTotal") + 25;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 25);
                PlayerPrefs.SetString("ChallengeReward22", "ChallengeReward22");
                visibleLabel = ChallengesManager.instance.rewards[45].GetComponent<UILabel>();

                StartCoroutine("CountUpCoin", coin);
                break;
        }
    }

    /// <summary>
    /// Saves c at once, so leaving the menu mid-count keeps the reward, then shrinks the reward
    /// label to nothing over 0.5 s and counts the main coin label from the old total up to c over
    /// another 0.5 s.
    /// </summary>
    IEnumerator CountUpCoin(int c)
    {
        // This label counts up; visibleLabel only shrinks and comes back.
        UILabel mainCoin = ChallengesManager.instance.coinLabel;
        // Read before the SetInt below overwrites it. In the other order, the count-up would run
        // from c to c and show no change.
        var originalCoin = PlayerPrefs.GetInt("CoinTotal");
        PlayerPrefs.SetInt("CoinTotal", c);
        // Keeps CoinManager's in-memory total equal to the saved one, so code reading either sees
        // the new value.
        CoinManager.instance.coinTotal = c;
        // Kept so the label can be put back to this size once the count finishes.
        Vector3 startScale = visibleLabel.transform.localScale;
        Vector3 endScale = Vector3.zero;

        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);

        for (float sizeTime = 0; sizeTime < 0.5f; sizeTime += Time.deltaTime)
        {
            // Runs from 0 to just under 1. At 0.25 s the fraction is 0.5 and the label is at half
            // size.
            float scale = sizeTime / 0.5f;


            visibleLabel.transform.localScale = Vector3.Lerp(startScale, endScale, scale);
            yield return null;
        }

        // The loop exits before the fraction reaches 1, so this snaps the label to exactly zero.
        visibleLabel.transform.localScale = endScale;


        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);

        for (float sizeTime = 0; sizeTime < 0.5f; sizeTime += Time.deltaTime)
        {
            // Every frame lerps from the same start, the old total, e.g. from 100 to 125 over
            // 0.5 s.
            float scale = sizeTime / 0.5f;
            // The cast truncates. From 100 to 125 at fraction 0.5, Lerp gives 112.5, which shows
            // as 112.
            int coinCounter = (int)Mathf.Lerp(originalCoin, c, scale);
            mainCoin.text = coinCounter.ToString();
            yield return null;
        }

        // The last frame of the loop shows a value below c, so the exact total is written here.
        mainCoin.text = c.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);

        // Restores the label's original size before ChallengesManager redraws its state.
        visibleLabel.transform.localScale = startScale;

        ChallengesManager.instance.DisplayUpdates();
    }

    /// <summary>
    /// Same two phases as CountUpCoin but for gems. Nothing is saved at the start, and GemTotal is
    /// written with g only after the count ends. CoinManager is not touched.
    /// </summary>
    IEnumerator CountUpGem(int g)
    {
        UILabel mainGem = ChallengesManager.instance.gemLabel;
        Vector3 startScale = visibleLabel.transform.localScale;
        Vector3 endScale = Vector3.zero;

        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);

        for (float sizeTime = 0; sizeTime < 0.5f; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / 0.5f;


            visibleLabel.transform.localScale = Vector3.Lerp(startScale, endScale, scale);
            yield return null;
        }

        visibleLabel.transform.localScale = endScale;

        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);

        for (float sizeTime = 0; sizeTime < 0.5f; sizeTime += Time.deltaTime)
        {
            // Reread every frame. GemTotal is written only after the loop, so each frame reads the
            // same old value, e.g. counting 10 up to 40.
            var originalGem = PlayerPrefs.GetInt("GemTotal");
            float scale = sizeTime / 0.5f;
            int gemCounter = (int)Mathf.Lerp(originalGem, g, scale);
            mainGem.text = gemCounter.ToString();
            yield return null;
        }

        mainGem.text = g.ToString();
        // If the coroutine is stopped before this line, GemTotal keeps its old value.
        PlayerPrefs.SetInt("GemTotal", g);
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);

        visibleLabel.transform.localScale = startScale;

        ChallengesManager.instance.DisplayUpdates();
    }
}
