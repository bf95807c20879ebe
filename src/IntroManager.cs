/*
 * Shows a language-selection panel on first launch and otherwise loads scene 1 straight away.
 * Awake chooses between the two and, on two exact screen sizes, sets isQuadHD and shrinks the
 * panel to 0.9. SetLanguage reads that flag for its final scale, and the public CloseLanguage
 * shrinks the panel and then loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class IntroManager : MonoBehaviour {
    public static IntroManager instance;
	public GameObject localizationPanel;
	public AudioClip weaponSwoosh;
	
	private bool isQuadHD;
	
	public bool delete = false;
	
	private void Awake () {
		if (delete) {
			PlayerPrefs.DeleteAll();
		}
		instance = this;
		if (!PlayerPrefs.HasKey ("Language")) {
			StartCoroutine (SetLanguage());
		} else {
			// LoadScene takes effect after this frame, so the screen-size check below still runs.
			SceneManager.LoadScene (1);
		}
		
		if ((Screen.width == 1440 && Screen.height == 2880) || (Screen.width == 720 && Screen.height == 1440)) {
			isQuadHD = true;
			localizationPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
		}
	}
	
	private IEnumerator SetLanguage () {
		yield return new WaitForSeconds(1f);
		
		localizationPanel.SetActive(true);
		localizationPanel.transform.localScale = Vector3.zero;
		GetComponent<AudioSource>().PlayOneShot(weaponSwoosh);
		
		Vector3 endScale = Vector3.one;
		if (isQuadHD) {
			endScale = new Vector3(0.9f, 0.9f, 1f);
		}
		
		// t/0.5 goes from 0 to 1 over half a second; the last frame stops just short of 1, so the
		// scale is set to endScale after the loop.
		for (float t = 0; t < 0.5f; t += Time.deltaTime) {
			localizationPanel.transform.localScale = Vector3.Lerp(Vector3.zero, endScale, t / 0.5f);
			yield return null;
		}
		
		localizationPanel.transform.localScale = endScale;
	}
	
	public IEnumerator CloseLanguage () {
		GetComponent<AudioSource>().PlayOneShot(weaponSwoosh);
		
		for (float t = 0; t < 0.5f; t += Time.deltaTime) {
			// Lerps from the current scale each frame, so the panel shrinks faster than linearly,
			// e.g. at t=0.25 it covers half of whatever size remains.
			localizationPanel.transform.localScale = Vector3.Lerp(localizationPanel.transform.localScale, Vector3.zero, t / 0.5f);
			yield return null;
		}
		
		localizationPanel.SetActive(false);
		SceneManager.LoadScene (1);
	}
}
