using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The project's version of NGUI's Localization. A language's texts come from
/// Resources/&lt;language&gt;.txt, one "key = value" a line (blank and // lines skipped, \n for a
/// line break); Get gives the key itself when there is no entry, so a language without a file
/// shows the keys. fonts holds the language's fonts (Latin: 0 body, 1 title, 2 menu; Chinese,
/// HongKong, Taiwan and Japanese: one); keysMenu and keysTitleFont list the keys that take the
/// menu and title fonts.
/// </summary>
public class Localization : MonoBehaviour
{
	public static Localization instance;

	public List<UIFont> fonts = new List<UIFont>();
	public List<string> keysMenu = new List<string>();
	public List<string> keysTitleFont = new List<string>();
	public UISprite languageIcon;

	string mLanguage;
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	/// <summary>
	/// The saved language (English until one is chosen) is loaded without saving it, since the
	/// language picker shows while no "Language" is saved, and without OnLocalize: the widgets
	/// localize in their Start.
	/// </summary>
	void Awake()
	{
		instance = this;
		mLanguage = PlayerPrefs.HasKey("Language") ? PlayerPrefs.GetString("Language") : "English";
		Load(mLanguage);
		StartCoroutine(LoadFont(mLanguage));
	}

	/// <summary>
	/// Setting it loads the language and its fonts, saves it and sends OnLocalize to every widget.
	/// The fonts are loaded here too because the flag buttons start LoadFont only after setting
	/// the language, and the widgets must not take the previous language's fonts.
	/// </summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			Load(value);
			PlayerPrefs.SetString("Language", value);
			StartCoroutine(LoadFont(value));
			foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
			{
				go.BroadcastMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public string Get(string key)
	{
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}

	/// <summary>
	/// Fonts are blank placeholders named after the language.
	/// </summary>
	IEnumerator LoadFont(string language)
	{
		int count = language == "Chinese" || language == "HongKong" || language == "Taiwan" || language == "Japanese" ? 1 : 3;
		fonts.Clear();
		for (int i = 0; i < count; i++)
		{
			fonts.Add(new UIFont { name = language + i });
		}
		yield break;
	}

	void Load(string language)
	{
		mDictionary.Clear();
		TextAsset asset = Resources.Load<TextAsset>(language);
		if (asset == null) return;
		foreach (string line in asset.text.Split('\n'))
		{
			int eq = line.IndexOf('=');
			if (eq > 0 && !line.TrimStart().StartsWith("//"))
			{
				mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
		}
	}
}
