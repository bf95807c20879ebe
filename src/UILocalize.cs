/*
 * Localizes the UIWidget on the same GameObject. It looks up a translated string by key in the
 * Localization singleton and writes it to a label's text, to the default text of an input that
 * owns the label, or to a sprite's name. It then sets the transform's local scale, sometimes its
 * local position, and the label's font according to the current language. Awake records the
 * starting scale before any localization, Start marks the component started and localizes,
 * OnEnable localizes again only after Start, and OnLocalize localizes only when the language
 * differs from the one last applied. The mLanguage field links these calls: it records the applied
 * language and also controls whether a label's own text may become the key.
 */
using System;
using UnityEngine;

/// <summary>
/// Attaching this script to any widget will localize its text or sprite by the specified key.
/// </summary>

[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/UI/Localize")]
public class UILocalize : MonoBehaviour
{
	/// <summary>
	/// Lookup key passed to Localization.Get. If it is empty on the first Localize and the widget
	/// is a UILabel, the label's current text is copied into it.
	/// </summary>
	public string key;

	/// <summary>
	/// Name of the language last applied by Localize. It stays null until the first Localize
	/// finishes, and OnLocalize compares against it to skip repeat work.
	/// </summary>
	string mLanguage = null;
	/// <summary>
	/// Set in Start. Unity calls OnEnable before Start on the first activation, so this flag keeps
	/// that early OnEnable from localizing.
	/// </summary>
	bool mStarted = false;
	/// <summary>
	/// Local scale captured in Awake. Most keys are restored to it in every listed language except
	/// the Chinese, HongKong, Taiwan and Japanese cases.
	/// </summary>
	Vector3 normalSize;
	/// <summary>
	/// Each component of normalSize halved: a scale of (40, 40, 1) gives (20, 20, 0.5). Only the
	/// Chinese, HongKong, Taiwan and Japanese cases use it.
	/// </summary>
	Vector3 halfSize;

	/// <summary>
	/// Only the language name is compared, so a second call with the language already applied does
	/// nothing. The localization itself reads Localization.instance, not the argument.
	/// </summary>
	void OnLocalize(Localization loc)
	{
		if (mLanguage != loc.currentLanguage) Localize();
	}

	/// <summary>
	/// Localize the widget on enable, but only if it has been started already.
	/// </summary>

	void OnEnable() { if (mStarted && Localization.instance != null) Localize(); }

	/// <summary>
	/// Remember the original scale, then localize when the start event is received.
	/// </summary>
	void Awake ()
	{
		// Captured in Awake, before Start or OnEnable can run Localize. A capture taken after a
		// localization pass could record an already adjusted scale as the baseline.
		normalSize = transform.localScale;
		// Subtracting half of each component leaves half of the original on every axis, including
		// z.
		halfSize = normalSize - new Vector3(normalSize.x / 2f, normalSize.y / 2f, normalSize.z / 2f);
	}
	/// <summary>
	/// Runs after Awake, so normalSize and halfSize are set before the first Localize. mStarted is
	/// set first so that later OnEnable calls can localize.
	/// </summary>
	void Start ()
	{
			mStarted = true;
			// If no Localization instance exists yet, the widget stays unlocalized until it is
			// enabled again or OnLocalize reports a different language.
			if (Localization.instance != null) Localize();
	}

	/// <summary>
	/// Force-localize the widget.
	/// </summary>
	
	public void Localize ()
	{
		// Start and OnEnable check this singleton for null before calling Localize.
		Localization loc = Localization.instance;
		UIWidget w = GetComponent<UIWidget>();
		// The `as` casts give null for any other widget type. A widget that is neither a label nor
		// a sprite still goes through the scale steps, but every font assignment is skipped
		// because lbl is null.
		UILabel lbl = w as UILabel;
		UISprite sp = w as UISprite;

		// Runs only before the first pass, while mLanguage is still empty. After a pass the label
		// holds translated text, so adopting it as a key later would look up the translation
		// itself.
		if (string.IsNullOrEmpty(mLanguage) && string.IsNullOrEmpty(key) && lbl != null)
			key = lbl.text;

		// An empty key produces an empty string, which clears the label text or the sprite name
		// instead of calling Get.
		string val = string.IsNullOrEmpty(key) ? string.Empty : loc.Get(key);

		if (lbl != null)
		{
			// Searches this GameObject and its parents for a UIInput, so the label can sit below
			// the input in the hierarchy.
			UIInput input = NGUITools.FindInParents<UIInput>(lbl.gameObject);

			// The check matters only when the input's own label is this label. In that case the
			// translation goes to defaultText and the label's text is not set directly. A label
			// that merely sits under an input is treated as a plain label.
			if (input != null && input.label == lbl)
			{
				input.defaultText = val;
			}
			else
			{
				lbl.text = val;
			}
		}
		else if (sp != null)
		{
			// The translated value is used as a sprite name, so the translation for such a key
			// must name a sprite in the widget's atlas.
			sp.spriteName = val;
			// Sizes the widget to the newly chosen sprite.
			sp.MakePixelPerfect();
		}
		// Recorded before the per-language adjustments. OnLocalize compares against this value, so
		// a later call with the same language skips the whole method, including these scale and
		// font steps.
		mLanguage = loc.currentLanguage;
		// Per-language size and typeface. Languages not listed here keep their scale and font
		// unchanged. A sprite widget has no font, so only a label takes one.
		switch (loc.currentLanguage)
		{
			case "English":
			// Every English key outside this list is reset to normalSize. Listed keys keep
			// whatever scale the transform has at the time of the call.
			if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "armor3" && key != "menu15" && key != "weapon7" && key != "weapon8" && key != "char0" && key != "ability0" && key != "armor0" && key != "challenge0" && key != "go2" && key != "menu3" && key != "option1" && key != "stat12" && key != "store0" && key != "weapon0") {
						transform.localScale = normalSize;
				}
			// weapon7 and weapon8 are excluded above, but they return to normalSize unless
			// UIManager.instance.is1440x2880 is true.
			if (key == "weapon7" || key == "weapon8") {
				if (!UIManager.instance.is1440x2880) {
					transform.localScale = normalSize;
				}
			}
			// Font choice runs in order: fonts[2] for keysMenu, then fonts[1] for keysTitleFont,
			// else fonts[0]. A key in both collections gets fonts[2]. An empty key that is in
			// neither collection leaves the font unchanged.
			if (loc.keysMenu.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [2];
				} else if (loc.keysTitleFont.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [1];
				} else if (!loc.keysMenu.Contains (key) && !loc.keysTitleFont.Contains (key) && !string.IsNullOrEmpty (key)) {
						if (lbl != null) lbl.font = loc.fonts [0];
				}
				break;
			// Every key except menu4 to menu12 and menu15 shrinks to halfSize. Labels always get
			// fonts[0], with no keysMenu or keysTitleFont lookup and even when the key is empty.
			case "Chinese":
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "menu15") {
						transform.localScale = halfSize;
				}
				if (lbl != null) lbl.font = loc.fonts [0];
				break;
			// Same scale and font rules as the Chinese case.
			case "HongKong":
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "menu15") {
						transform.localScale = halfSize;
				}
				if (lbl != null) lbl.font = loc.fonts [0];
				break;
			// Same scale and font rules as the Chinese case.
			case "Taiwan":
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "menu15") {
						transform.localScale = halfSize;
				}
				if (lbl != null) lbl.font = loc.fonts [0];
				break;
			// Same scale and font rules as the Chinese case.
			case "Japanese":
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "menu15") {
						transform.localScale = halfSize;
				}
				if (lbl != null) lbl.font = loc.fonts [0];
				break;
			case "Mexico":
				// Keys outside this list get normalSize. Listed keys fall into the else-if chain
				// below, where the first matching branch wins. A listed key that matches no
				// branch, such as menu4, keeps its current scale.
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu15" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "option6" && key != "menu3" && key != "stat12" && key != "stat10" && key != "armor14" && key != "armor20" && key != "store3" && key != "store4" && key != "store11" && key != "store13" && key != "store15" && key != "store17" && key != "store19" && key != "store21" && key != "store23" && key != "store25" && key != "store27" && key != "store29" && key != "store31" && key != "store33" && key != "store35" && key != "store56" && key != "store58" && key != "store37" && key != "go3" && key != "ability1" && key != "ability3" && key != "ability5" && key != "ability7" && key != "ability9" && key != "ability11" && key != "ability2a" && key != "ability2b" && key != "ability2c" && key != "ability4a" && key != "ability4b" && key != "ability4c" && key != "ability6a" && key != "ability6b" && key != "ability8a" && key != "ability8b" && key != "ability8c" && key != "ability10a" && key != "ability10b" && key != "ability10c" && key != "ability12a" && key != "ability12b" && key != "tutorial3" && key != "tutorial11" && key != "tutorial4" && key != "tutorial1" && key != "tutorial5" && key != "tutorial2" && key != "go23" && key != "go9" && key != "stat12" && key != "pause1" && key != "weapon8" && key != "armor3" && key != "char0" && key != "ability0" && key != "armor0" && key != "challenge0" && key != "go2" && key != "menu3" && key != "option1" && key != "stat12" && key != "store0" && key != "weapon0") {
						transform.localScale = normalSize;
				} else if (key == "ability1" || key == "ability3" || key == "ability5" || key == "ability7" || key == "ability9" || key == "ability11") {
					  // These scales are absolute values, not multiples of normalSize. For
					  // example, ability3 fails the list test above, matches this branch and gets
					  // scale (0.08, 0.08, 1).
					  transform.localScale = new Vector3 (.08f, .08f, 1f);
						// Only x changes, to -0.26; the current y and z are kept. Running Localize
						// again writes the same x, so repeated calls do not shift the label
						// further.
						transform.localPosition = new Vector3 (-.26f, transform.localPosition.y, transform.localPosition.z);
				} else if (key == "ability2a" || key == "ability2b" || key == "ability2c" || key == "ability4a" || key == "ability4b" || key == "ability4c" || key == "ability6a" || key == "ability6b" || key == "ability8a" || key == "ability8b" || key == "ability8c" || key == "ability10a" || key == "ability10b" || key == "ability10c" || key == "ability12a" || key == "ability12b") {
						// Ability keys with a letter suffix get 0.085 instead of the 0.08 used for
						// the bare ability keys, with no position change.
						transform.localScale = new Vector3 (.085f, .085f, 1f);
				} else if (key == "tutorial3" || key == "tutorial1" || key == "tutorial5" || key == "tutorial2" || key == "go23" || key == "go9" || key == "tutorial4" || key == "tutorial11") {
						transform.localScale = new Vector3 (25f, 25f, 1f);
				} else if (key == "stat12") {
						// stat12 appears in the list above, so it skips the normalSize branch and
						// reaches this scale of 40.
						transform.localScale = new Vector3 (40f, 40f, 1f);
				}
			if (key == "option4") {
				if (!UIManager.instance.is1440x2880) {
					transform.localScale = normalSize;
				}
			}
			// Same font rules as the English case.
			if (loc.keysMenu.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [2];
				} else if (loc.keysTitleFont.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [1];
				} else if (!loc.keysMenu.Contains (key) && !loc.keysTitleFont.Contains (key) && !string.IsNullOrEmpty (key)) {
						if (lbl != null) lbl.font = loc.fonts [0];
				}
				break;
			case "Spanish":
				// Same scale, position and font rules as the Mexico case, including the option4
				// check.
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu15" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "option6" && key != "menu3" && key != "stat12" && key != "stat10" && key != "armor14" && key != "armor20" && key != "store3" && key != "store4" && key != "store11" && key != "store13" && key != "store15" && key != "store17" && key != "store19" && key != "store21" && key != "store23" && key != "store25" && key != "store27" && key != "store29" && key != "store31" && key != "store33" && key != "store35" && key != "store56" && key != "store58" && key != "store37" && key != "go3" && key != "ability1" && key != "ability3" && key != "ability5" && key != "ability7" && key != "ability9" && key != "ability11" && key != "ability2a" && key != "ability2b" && key != "ability2c" && key != "ability4a" && key != "ability4b" && key != "ability4c" && key != "ability6a" && key != "ability6b" && key != "ability8a" && key != "ability8b" && key != "ability8c" && key != "ability10a" && key != "ability10b" && key != "ability10c" && key != "ability12a" && key != "ability12b" && key != "tutorial3" && key != "tutorial11" && key != "tutorial4" && key != "tutorial1" && key != "tutorial5" && key != "tutorial2" && key != "go23" && key != "go9" && key != "stat12" && key != "pause1" && key != "weapon8" && key != "armor3" && key != "char0" && key != "ability0" && key != "armor0" && key != "challenge0" && key != "go2" && key != "menu3" && key != "option1" && key != "stat12" && key != "store0" && key != "weapon0") {
						transform.localScale = normalSize;
				} else if (key == "ability1" || key == "ability3" || key == "ability5" || key == "ability7" || key == "ability9" || key == "ability11") {
					  transform.localScale = new Vector3 (.08f, .08f, 1f);
						transform.localPosition = new Vector3 (-.26f, transform.localPosition.y, transform.localPosition.z);
				} else if (key == "ability2a" || key == "ability2b" || key == "ability2c" || key == "ability4a" || key == "ability4b" || key == "ability4c" || key == "ability6a" || key == "ability6b" || key == "ability8a" || key == "ability8b" || key == "ability8c" || key == "ability10a" || key == "ability10b" || key == "ability10c" || key == "ability12a" || key == "ability12b") {
						transform.localScale = new Vector3 (.085f, .085f, 1f);
				} else if (key == "tutorial3" || key == "tutorial1" || key == "tutorial5" || key == "tutorial2" || key == "go23" || key == "go9" || key == "tutorial4" || key == "tutorial11") {
						transform.localScale = new Vector3 (25f, 25f, 1f);
				} else if (key == "stat12") {
						transform.localScale = new Vector3 (40f, 40f, 1f);
				}
			if (key == "option4") {
				if (!UIManager.instance.is1440x2880) {
					transform.localScale = normalSize;
				}
			}
			if (loc.keysMenu.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [2];
				} else if (loc.keysTitleFont.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [1];
				} else if (!loc.keysMenu.Contains (key) && !loc.keysTitleFont.Contains (key) && !string.IsNullOrEmpty (key)) {
						if (lbl != null) lbl.font = loc.fonts [0];
				}
				break;
			case "French":
				// Same pattern as the Mexico case with a longer list. It adds menu14, tutorial6,
				// go1, go24, char0, store60 and armor9, armor18 and armor19, each of which gets
				// its own scale below. Unlike Mexico and Spanish, there is no option4 check.
				if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu15" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "option6" && key != "menu3" && key != "stat12" && key != "stat10" && key != "armor14" && key != "armor20" && key != "store3" && key != "store4" && key != "store11" && key != "store13" && key != "store15" && key != "store17" && key != "store19" && key != "store21" && key != "store23" && key != "store25" && key != "store27" && key != "store29" && key != "store31" && key != "store33" && key != "store35" && key != "store56" && key != "store58" && key != "store37" && key != "go3" && key != "ability1" && key != "ability3" && key != "ability5" && key != "ability7" && key != "ability9" && key != "ability11" && key != "ability2a" && key != "ability2b" && key != "ability2c" && key != "ability4a" && key != "ability4b" && key != "ability4c" && key != "ability6a" && key != "ability6b" && key != "ability8a" && key != "ability8b" && key != "ability8c" && key != "ability10a" && key != "ability10b" && key != "ability10c" && key != "ability12a" && key != "ability12b" && key != "tutorial3" && key != "tutorial11" && key != "tutorial4" && key != "tutorial1" && key != "tutorial5" && key != "tutorial2" && key != "go23" && key != "go9" && key != "stat12" && key != "pause1" && key != "menu14" && key != "tutorial6" && key != "go1" && key != "go2" && key != "go24" && key != "char0" && key != "store60" && key != "armor3" && key != "armor9" && key != "armor18" && key != "armor19" && key != "weapon8" && key != "ability0" && key != "armor0" && key != "challenge0" && key != "go2" && key != "menu3" && key != "option1" && key != "stat12" && key != "store0" && key != "weapon0") {
						transform.localScale = normalSize;
				} else if (key == "ability1" || key == "ability3" || key == "ability5" || key == "ability7" || key == "ability9" || key == "ability11") {
					  transform.localScale = new Vector3 (.08f, .08f, 1f);
						transform.localPosition = new Vector3 (-.26f, transform.localPosition.y, transform.localPosition.z);
				} else if (key == "ability2a" || key == "ability2b" || key == "ability2c" || key == "ability4a" || key == "ability4b" || key == "ability4c" || key == "ability6a" || key == "ability6b" || key == "ability8a" || key == "ability8b" || key == "ability8c" || key == "ability10a" || key == "ability10b" || key == "ability10c" || key == "ability12a" || key == "ability12b") {
						transform.localScale = new Vector3 (.085f, .085f, 1f);
				} else if (key == "tutorial3" || key == "tutorial1" || key == "tutorial5" || key == "tutorial2" || key == "go23" || key == "go9" || key == "tutorial4" || key == "tutorial11" || key == "go24") {
						transform.localScale = new Vector3 (25f, 25f, 1f);
				} else if (key == "stat12" || key == "go2") {
						transform.localScale = new Vector3 (40f, 40f, 1f);
				} else if (key == "menu14" || key == "tutorial6") {
						transform.localScale = new Vector3 (35f, 35f, 1f);
				} else if (key == "go1" || key == "char0") {
						// char0 gets 45 only in French. In the other listed languages it is
						// excluded from normalSize and keeps its current scale.
						transform.localScale = new Vector3 (45f, 45f, 1f);
				} else if (key == "store60") {
						// store60 shrinks to 0.075 and, like the ability keys, has its x position
						// replaced (here with -0.095) while y and z are kept.
						transform.localScale = new Vector3 (.075f, .075f, 1f);
						transform.localPosition = new Vector3 (-.095f, transform.localPosition.y, transform.localPosition.z);
				} else if (key == "armor9" || key == "armor18" || key == "armor19") {
						// The three armor keys share scale 30 in French. German gives 30 only to
						// armor9.
						transform.localScale = new Vector3 (30f, 30f, 1f);
				}
			if (loc.keysMenu.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [2];
				} else if (loc.keysTitleFont.Contains (key)) {
						if (lbl != null) lbl.font = loc.fonts [1];
				} else if (!loc.keysMenu.Contains (key) && !loc.keysTitleFont.Contains (key) && !string.IsNullOrEmpty (key)) {
						if (lbl != null) lbl.font = loc.fonts [0];
				}
				break;
		case "German":
			// Adds tutorial6, tutorial7, go1, armor9, store60, go4, go10, go13 to go16, go24 and
			// char0 to the list. go4 and char0 match no branch below, so they keep their current
			// scale.
			if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu15" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "option6" && key != "menu3" && key != "stat12" && key != "stat10" && key != "armor14" && key != "armor20" && key != "store3" && key != "store4" && key != "store11" && key != "store13" && key != "store15" && key != "store17" && key != "store19" && key != "store21" && key != "store23" && key != "store25" && key != "store27" && key != "store29" && key != "store31" && key != "store33" && key != "store35" && key != "store56" && key != "store58" && key != "store37" && key != "go3" && key != "ability1" && key != "ability3" && key != "ability5" && key != "ability7" && key != "ability9" && key != "ability11" && key != "ability2a" && key != "ability2b" && key != "ability2c" && key != "ability4a" && key != "ability4b" && key != "ability4c" && key != "ability6a" && key != "ability6b" && key != "ability8a" && key != "ability8b" && key != "ability8c" && key != "ability10a" && key != "ability10b" && key != "ability10c" && key != "ability12a" && key != "ability12b" && key != "tutorial3" && key != "tutorial11" && key != "tutorial4" && key != "tutorial1" && key != "tutorial5" && key != "tutorial2" && key != "go23" && key != "go9" && key != "stat12" && key != "pause1" && key != "tutorial6" && key != "tutorial7" && key != "go1" && key != "armor9" && key != "store60" && key != "go4" && key != "armor3" && key != "weapon8" && key != "go10" && key != "go13" && key != "go14" && key != "go15" && key != "go16" && key != "go24" && key != "char0" && key != "ability0" && key != "armor0" && key != "challenge0" && key != "go2" && key != "menu3" && key != "option1" && key != "stat12" && key != "store0" && key != "weapon0") {
				transform.localScale = normalSize;
			} else if (key == "ability1" || key == "ability3" || key == "ability5" || key == "ability7" || key == "ability9" || key == "ability11") {
				transform.localScale = new Vector3 (.08f, .08f, 1f);
				transform.localPosition = new Vector3 (-.26f, transform.localPosition.y, transform.localPosition.z);
			} else if (key == "ability2a" || key == "ability2b" || key == "ability2c" || key == "ability4a" || key == "ability4b" || key == "ability4c" || key == "ability6a" || key == "ability6b" || key == "ability8a" || key == "ability8b" || key == "ability8c" || key == "ability10a" || key == "ability10b" || key == "ability10c" || key == "ability12a" || key == "ability12b") {
				transform.localScale = new Vector3 (.085f, .085f, 1f);
			} else if (key == "tutorial3" || key == "tutorial1" || key == "tutorial5" || key == "tutorial2" || key == "go23" || key == "go9" || key == "tutorial4" || key == "tutorial11" || key == "go24") {
				transform.localScale = new Vector3 (25f, 25f, 1f);
			} else if (key == "stat12" || key == "go10") {
				// go10 joins stat12 at scale 40, and only in German.
				transform.localScale = new Vector3 (40f, 40f, 1f);
			} else if (key == "tutorial6" || key == "tutorial7") {
				transform.localScale = new Vector3 (35f, 35f, 1f);
			} else if (key == "go1") {
				transform.localScale = new Vector3 (45f, 45f, 1f);
			} else if (key == "armor9") {
				transform.localScale = new Vector3 (30f, 30f, 1f);
			} else if (key == "store60") {
				transform.localScale = new Vector3 (.075f, .075f, 1f);
				transform.localPosition = new Vector3 (-.095f, transform.localPosition.y, transform.localPosition.z);
			} else if (key == "go13" || key == "go14" || key == "go15" || key == "go16") {
				// go13 to go16 get scale 20, and only in German.
				transform.localScale = new Vector3 (20f, 20f, 1f);
			}
			if (loc.keysMenu.Contains (key)) {
				if (lbl != null) lbl.font = loc.fonts [2];
			} else if (loc.keysTitleFont.Contains (key)) {
				if (lbl != null) lbl.font = loc.fonts [1];
			} else if (!loc.keysMenu.Contains (key) && !loc.keysTitleFont.Contains (key) && !string.IsNullOrEmpty (key)) {
				if (lbl != null) lbl.font = loc.fonts [0];
			}
			break;
			case "Italian":
			// Adds menu14, tutorial6, armor9, armor18, armor19, store60, go2 and go4 to the list.
			// go4 and char0 match no branch below and keep their scale. go24 is not listed here,
			// so it gets normalSize.
			if (key != "menu4" && key != "menu5" && key != "menu6" && key != "menu7" && key != "menu8" && key != "menu15" && key != "menu9" && key != "menu10" && key != "menu11" && key != "menu12" && key != "option6" && key != "menu3" && key != "stat12" && key != "stat10" && key != "armor14" && key != "armor20" && key != "store3" && key != "store4" && key != "store11" && key != "store13" && key != "store15" && key != "store17" && key != "store19" && key != "store21" && key != "store23" && key != "store25" && key != "store27" && key != "store29" && key != "store31" && key != "store33" && key != "store35" && key != "store56" && key != "store58" && key != "store37" && key != "go3" && key != "ability1" && key != "ability3" && key != "ability5" && key != "ability7" && key != "ability9" && key != "ability11" && key != "ability2a" && key != "ability2b" && key != "ability2c" && key != "ability4a" && key != "ability4b" && key != "ability4c" && key != "ability6a" && key != "ability6b" && key != "ability8a" && key != "ability8b" && key != "ability8c" && key != "ability10a" && key != "ability10b" && key != "ability10c" && key != "ability12a" && key != "ability12b" && key != "tutorial3" && key != "tutorial11" && key != "tutorial4" && key != "tutorial1" && key != "tutorial5" && key != "tutorial2" && key != "go23" && key != "go9" && key != "stat12" && key != "pause1" && key != "menu14" && key != "tutorial6" && key != "armor9" && key != "armor18" && key != "armor19" && key != "store60" && key != "go2" && key != "go4" && key != "armor3" && key != "weapon8" && key != "char0" && key != "ability0" && key != "armor0" && key != "challenge0" && key != "go2" && key != "menu3" && key != "option1" && key != "stat12" && key != "store0" && key != "weapon0") {
				transform.localScale = normalSize;
			} else if (key == "ability1" || key == "ability3" || key == "ability5" || key == "ability7" || key == "ability9" || key == "ability11") {
				transform.localScale = new Vector3 (.08f, .08f, 1f);
				transform.localPosition = new Vector3 (-.26f, transform.localPosition.y, transform.localPosition.z);
			} else if (key == "ability2a" || key == "ability2b" || key == "ability2c" || key == "ability4a" || key == "ability4b" || key == "ability4c" || key == "ability6a" || key == "ability6b" || key == "ability8a" || key == "ability8b" || key == "ability8c" || key == "ability10a" || key == "ability10b" || key == "ability10c" || key == "ability12a" || key == "ability12b") {
				transform.localScale = new Vector3 (.085f, .085f, 1f);
			} else if (key == "tutorial3" || key == "tutorial1" || key == "tutorial5" || key == "tutorial2" || key == "go23" || key == "go9" || key == "tutorial4" || key == "tutorial11") {
				transform.localScale = new Vector3 (25f, 25f, 1f);
			} else if (key == "stat12") {
				transform.localScale = new Vector3 (40f, 40f, 1f);
			} else if (key == "menu14" || key == "tutorial6" || key == "go2") {
				// go2 gets 35 here, alongside menu14 and tutorial6.
				transform.localScale = new Vector3 (35f, 35f, 1f);
			} else if (key == "armor9" || key == "armor18" || key == "armor19") {
				transform.localScale = new Vector3 (30f, 30f, 1f);
			} else if (key == "store60") {
				transform.localScale = new Vector3 (.075f, .075f, 1f);
				transform.localPosition = new Vector3 (-.095f, transform.localPosition.y, transform.localPosition.z);
			}
			// Same font rules as the English case.
			if (loc.keysMenu.Contains (key)) {
				if (lbl != null) lbl.font = loc.fonts [2];
			} else if (loc.keysTitleFont.Contains (key)) {
				if (lbl != null) lbl.font = loc.fonts [1];
			} else if (!loc.keysMenu.Contains (key) && !loc.keysTitleFont.Contains (key) && !string.IsNullOrEmpty (key)) {
				if (lbl != null) lbl.font = loc.fonts [0];
			}
			break;
		}
	}
}
