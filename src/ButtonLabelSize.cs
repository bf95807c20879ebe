/*
 * Adjusts a localized button label's position and scale each time it is enabled, based on the
 * current language and the label's object name. Chinese, HongKong, Taiwan and Japanese center the
 * label horizontally, English restores the cached position, and the five European language codes
 * apply per-label offsets and scales. Any other language leaves the transform as it was.
 */
using UnityEngine;

public class ButtonLabelSize : MonoBehaviour
{
	Vector3 normalPos;
	/// <summary>
	/// Runs before the first OnEnable, so normalPos holds the position set in the scene before any
	/// language tweak.
	/// </summary>
	void Awake()
	{
		normalPos = transform.localPosition;
	}
	void OnEnable()
	{
		if(Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan" || Localization.instance.currentLanguage == "Japanese")
		{
			transform.localPosition = new Vector3(0f, normalPos.y, normalPos.z);
		}

		else if(Localization.instance.currentLanguage == "English")
		{
			transform.localPosition = normalPos;
		}

		else if(Localization.instance.currentLanguage == "Spanish" || Localization.instance.currentLanguage == "Mexico" ||Localization.instance.currentLanguage == "French" || Localization.instance.currentLanguage == "German" || Localization.instance.currentLanguage == "Italian")
		{
			if(this.gameObject.name == "Label_BuyMoreCoin")
			{
				transform.localPosition = new Vector3(-7f, normalPos.y, normalPos.z);
				transform.localScale = new Vector3(25f, 25f, 1f);
			}
			else if(this.gameObject.name == "Label_RestorePurchases")
			{
				transform.localPosition = new Vector3(-8f, normalPos.y, normalPos.z);
				transform.localScale = new Vector3(30f, 30f, 1f);
			}
			else if(this.gameObject.name == "Label_RunAgain")
			{
				transform.localScale = new Vector3(30f, 30f, 1f);
			}
			else if(this.gameObject.name == "Label_RestartPause" && Localization.instance.currentLanguage != "Italian" && Localization.instance.currentLanguage != "German")
			{
				transform.localScale = new Vector3(28f, 28f, 1f);
				transform.localPosition = new Vector3(-7f, transform.localPosition.y, transform.localPosition.z);
			}
			else if(this.gameObject.name == "Label_Reward" && Localization.instance.currentLanguage == "French")
			{
				transform.localScale = new Vector3(25f, 25f, 1f);
				transform.localPosition = new Vector3(-5f, transform.localPosition.y, transform.localPosition.z);
			}

			else if(this.gameObject.name == "Label_Upgrade" && Localization.instance.currentLanguage == "Italian"
					|| this.gameObject.name == "Label_Upgrade" && Localization.instance.currentLanguage == "German")
			{
				transform.localScale = new Vector3(25f, 25f, 1f);
				transform.localPosition = new Vector3(-6f, transform.localPosition.y, transform.localPosition.z);
			}


			else
			{
				// Labels with no matching rule, such as Label_Reward outside French, go back to
				// the cached position, and their scale is not touched here.
				transform.localPosition = normalPos;
			}
		}


	}
}
