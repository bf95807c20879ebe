/*
 * Rescales and refonts the label on this object to suit the current language each time the object
 * is enabled. Awake caches the label's authored scale and a reduced scale. OnEnable then chooses
 * one of those, or a fixed size, from the language string, the active scene's build index, the
 * tutorial flag and the object's name, and assigns a font from Localization.instance.fonts.
 * Because every branch writes from the cached values rather than scaling the current one, repeated
 * enables do not compound the change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetFont : MonoBehaviour
{
	/// <summary>
	/// Picks the font slot for the English, Mexico, Spanish, French, German and Italian cases:
	/// Default takes fonts[0], Title takes fonts[1] and Menu takes fonts[2]. The Chinese, HongKong,
	/// Taiwan and Japanese cases ignore it.
	/// </summary>
	public eFont fontType;

	/// <summary>
	/// Scale as authored, read once in Awake before OnEnable can change it; the English-like
	/// branches restore this value.
	/// </summary>
	private Vector3 normalSize;

	/// <summary>
	/// Reduced scale used by the Chinese, HongKong, Taiwan and Japanese branches; despite the name
	/// it is exactly half only outside scene 0.
	/// </summary>
	private Vector3 halfSize;

	private void Awake()
	{
		this.normalSize = transform.localScale;
		// Outside build index 0 each axis is halved, so (2, 2, 2) becomes (1, 1, 1); in scene 0
		// only a quarter is removed, so (2, 2, 2) becomes (1.5, 1.5, 1.5).
		if (SceneManager.GetActiveScene().buildIndex != 0)
		{
			this.halfSize = this.normalSize - new Vector3(this.normalSize.x / 2f, this.normalSize.y / 2f, this.normalSize.z / 2f);
		}
		else
		{
			this.halfSize = this.normalSize - new Vector3(this.normalSize.x * 0.25f, this.normalSize.y * 0.25f, this.normalSize.z * 0.25f);
		}
	}

	private void OnEnable()
	{
		// A language string that matches none of these cases leaves both the scale and the font
		// untouched.
		switch (Localization.instance.currentLanguage)
		{
		case "English":
			// Outside scene 0 the scale is set only when a GameManager instance exists; if it is
			// null the label keeps whatever scale it currently has.
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						transform.localScale = this.normalSize;
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.normalSize;
					}
				}
			}
			else
			{
				transform.localScale = this.normalSize;
			}
			// These are three separate ifs, not else-ifs, but at most one can match; a fontType
			// that is none of these three leaves the font as it is. GetComponent expects a UILabel
			// on this same object.
			if (this.fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (this.fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (this.fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// The Chinese, HongKong, Taiwan and Japanese cases are identical: they apply halfSize
		// under the same scene, GameManager and Label_TapAttack guards as English, and always use
		// fonts[0].
		case "Chinese":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						transform.localScale = this.halfSize;
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.halfSize;
					}
				}
			}
			else
			{
				transform.localScale = this.halfSize;
			}
			// fontType is not consulted here, so Title and Menu labels also receive the first
			// font.
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		case "HongKong":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						transform.localScale = this.halfSize;
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.halfSize;
					}
				}
			}
			else
			{
				transform.localScale = this.halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		case "Taiwan":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						transform.localScale = this.halfSize;
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.halfSize;
					}
				}
			}
			else
			{
				transform.localScale = this.halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		case "Japanese":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						transform.localScale = this.halfSize;
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.halfSize;
					}
				}
			}
			else
			{
				transform.localScale = this.halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		// Mexico, Spanish, German and Italian share this logic: the listed statistics labels and
		// Label_SelectChar are forced to 30 on every axis, an absolute size independent of
		// normalSize. Other labels get normalSize, except Label_TapAttack during the tutorial.
		case "Mexico":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
						{
							transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							transform.localScale = this.normalSize;
						}
					}
					else if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
					{
						// The tutorial path repeats the fixed-size rule, so those labels are 30
						// whether or not the tutorial is running.
						transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.normalSize;
					}
				}
			}
			else
			{
				// In scene 0 the fixed-size labels get no special treatment and every label
				// returns to normalSize.
				transform.localScale = this.normalSize;
			}
			if (this.fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (this.fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (this.fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		case "Spanish":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
						{
							transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							transform.localScale = this.normalSize;
						}
					}
					else if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
					{
						transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.normalSize;
					}
				}
			}
			else
			{
				transform.localScale = this.normalSize;
			}
			if (this.fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (this.fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (this.fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// French differs from the other fixed-size languages only in skipping Label_Reward outside
		// scene 0, which keeps its current scale there; in scene 0 it is still reset to
		// normalSize.
		case "French":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
						{
							transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else if (gameObject.name != "Label_Reward")
						{
							transform.localScale = this.normalSize;
						}
					}
					else if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
					{
						transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (gameObject.name != "Label_TapAttack" && gameObject.name != "Label_Reward")
					{
						// Both exclusions must hold, so during the tutorial neither
						// Label_TapAttack nor Label_Reward is rescaled.
						transform.localScale = this.normalSize;
					}
				}
			}
			else
			{
				transform.localScale = this.normalSize;
			}
			if (this.fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (this.fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (this.fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		case "German":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
						{
							transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							transform.localScale = this.normalSize;
						}
					}
					else if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
					{
						transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.normalSize;
					}
				}
			}
			else
			{
				transform.localScale = this.normalSize;
			}
			if (this.fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (this.fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (this.fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		case "Italian":
			if (SceneManager.GetActiveScene().buildIndex != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
						{
							transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							transform.localScale = this.normalSize;
						}
					}
					else if (gameObject.name == "Label_HighestScore" || gameObject.name == "Label_MostCoins" || gameObject.name == "Label_MostKills" || gameObject.name == "Label_TotalGames" || gameObject.name == "Label_TotalCoins" || gameObject.name == "Label_TotalKills" || gameObject.name == "Label_SelectChar")
					{
						transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (gameObject.name != "Label_TapAttack")
					{
						transform.localScale = this.normalSize;
					}
				}
			}
			else
			{
				transform.localScale = this.normalSize;
			}
			if (this.fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (this.fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (this.fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		}
	}
}
