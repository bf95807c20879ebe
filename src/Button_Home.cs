/*
 * Returns from the menu to the main screen. It clips the camera and moves the main camera to a
 * fixed spot. It re-enables every mainUIAssets entry except index 3, which it hides. It then
 * starts the intro object if needed, whitens entries 2 and 4, and closes the menu UI.
 */
using UnityEngine;

public class Button_Home : MonoBehaviour
{
    public GameObject introGO;

    void OnClick()
    {


        UIManager.instance.CameraClip();


        Camera.main.transform.position = new Vector3(0, 7, -60);
        // From (0,7,-60) toward (0,2,-100), the camera looks along -z and slightly downward.
        Camera.main.transform.LookAt(new Vector3(0, 2, -100));
        UIManager.instance.EnableMainUI();

        foreach (GameObject go in UIManager.instance.mainUIAssets)
        {
            // ReferenceEquals compares identity, so only the object at index 3 is skipped.
            if (!ReferenceEquals(UIManager.instance.mainUIAssets[3], go))
            {
                go.SetActive(true);
            }

        }
        UIManager.instance.mainUIAssets[3].SetActive(false);
        if (!introGO.activeSelf)
        {
            introGO.SetActive(true);
        } //start intro player if it's not already active

        //enable white text of other items
        UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.white;
        UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.white;
        UIManager.instance.mainUIAssets[2].transform.GetChild(0).gameObject.SetActive(true);

        UIManager.instance.DisableMenuUI();
    }
}
