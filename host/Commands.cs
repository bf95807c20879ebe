// The console's commands: each line drives the engine stand-in for some frames and prints what it shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each Run call handles one command line, and any command that moves time drives the engine
/// through Frames, so its effects have run before Run returns.
/// </summary>
public static class Commands
{
	/// <summary>
	/// A fixed frame time of one sixtieth of a second; "wait" divides by it, so "wait 0.5" runs
	/// round(0.5 / (1/60)) = 30 frames.
	/// </summary>
	public const float Step = 1f / 60f;

	/// <summary>
	/// Command output goes through Engine.Record instead of straight to the console.
	/// </summary>
	static void Print(string line) { Engine.Record(line); }

	public static void Frames(int n)
	{
		// Stops early once the game asks to quit, so a long wait ends at that frame; n of zero or
		// less runs no frame.
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame(Step);
	}

	// Runs one command line; false for an unknown command.
	public static bool Run(string line)
	{
		// Splitting on spaces with empty entries dropped lets repeated spaces pass; w[0] is the
		// command and w[1], when present, its first argument.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line counts as handled, so Program reports no unknown command for it.
		if (w.Length == 0) return true;
		string arg = w.Length > 1 ? w[1] : null;
		// The screen centre in pixels, where every tap and swipe starts.
		var center = new Vector2(Screen.width / 2f, Screen.height / 2f);
		switch (w[0])
		{
			case "wait":
				// Invariant culture makes "0.25" parse with a dot in any locale; 0.25 s becomes 15
				// frames.
				Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Step));
				return true;
			case "click":
			case "press":
			case "release":
				// Takes the first object of that exact name that is active in the hierarchy and
				// whose Collider is enabled or absent (a missing Collider gives null, which is not
				// false), so hidden buttons or buttons with a disabled collider are skipped.
				GameObject go = Engine.AllObjects.FirstOrDefault(o => o.name == arg && o.activeInHierarchy && o.GetComponent<Collider>()?.enabled != false);
				if (go == null) { Print("no active object " + arg); return true; }
				// A click sends OnClick with no argument; press and release send OnPress with true
				// or false. One frame then lets the result show.
				if (w[0] == "click") go.SendMessage("OnClick"); else go.SendMessage("OnPress", w[0] == "press");
				Frames(1);
				return true;
			case "tap":
				// With no argument, count is 1; "tap 2" passes 2 as the touch's last value.
				int count = arg == null ? 1 : int.Parse(arg);
				Input.SetTouches(new Touch(0, center, TouchPhase.Began, count));
				// Mouse button 0 is pressed in the same frame as the touch begins, for code that
				// reads the mouse; the tap spans two frames.
				Input.SetMouseButtonDown(0);
				Frames(1);
				Input.SetTouches(new Touch(0, center, TouchPhase.Ended, count));
				Frames(1);
				return true;
			case "swipe":
				// The direction picks one entry from each parallel offset array: "up" is index 1,
				// so the end is center + (0, 200).
				int dir = Array.IndexOf(new[] { "right", "up", "left", "down" }, arg);
				// An unknown or missing direction returns false, so the line is reported as an
				// unknown command.
				if (dir < 0) return false;
				Vector2 end = center + new Vector2(new[] { 200, 0, -200, 0 }[dir], new[] { 0, 200, 0, -200 }[dir]);
				Input.SetTouches(new Touch(0, center, TouchPhase.Began, 1));
				Frames(1);
				// Five Moved samples at 1/6 to 5/6 of the way, one per frame; with Began and Ended
				// the swipe takes seven frames.
				for (int i = 1; i < 6; i++) { Input.SetTouches(new Touch(0, Vector2.Lerp(center, end, i / 6f), TouchPhase.Moved, 1)); Frames(1); }
				Input.SetTouches(new Touch(0, end, TouchPhase.Ended, 1));
				Frames(1);
				return true;
			case "slide":
				// Objects of that name without a UISlider are passed over.
				UISlider slider = Engine.AllObjects.Where(o => o.name == arg && o.activeInHierarchy).Select(o => o.GetComponent<UISlider>()).FirstOrDefault(s => s != null);
				if (slider == null || w.Length < 3) { Print("no active slider " + arg); return true; }
				slider.sliderValue = float.Parse(w[2], CultureInfo.InvariantCulture);
				Frames(1);
				return true;
			case "background":
			case "foreground":
				// No frame runs here; the pause state takes effect with the next command that
				// advances time.
				Engine.ApplicationPause(w[0] == "background");
				return true;
			case "tilt":
				// Only the x axis is set, and the value stays until the next tilt.
				Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0f, 0f);
				return true;
			case "key":
				KeyCode key;
				// The key name is matched without regard to case; the key goes down for one frame
				// and up the next.
				if (!Enum.TryParse(arg, true, out key)) { Print("no key " + arg); return true; }
				Input.SetKeyDown(key);
				Frames(1);
				Input.SetKeyUp(key);
				Frames(1);
				return true;
			case "alert":
				if (!Prime31.EtceteraAndroid.AnswerAlert(arg)) Print("no open alert with a button " + arg);
				Frames(1);
				return true;
			case "show":
				foreach (GameObject o in Engine.AllObjects.Where(o => o.activeInHierarchy))
				{
					// An active object is listed as a button when its Collider is not a trigger
					// and one of its scripts has an OnClick method of any visibility.
					if (o.GetComponent<Collider>() is Collider c && !c.isTrigger && o.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)) Print("button " + o.name);
					// Labels and sprites are listed only while enabled; sliders, checkboxes and
					// volumes are listed regardless.
					foreach (UILabel l in o.GetComponents<UILabel>()) if (l.enabled) Print("label " + o.name + ": " + l.text);
					foreach (UISprite s in o.GetComponents<UISprite>()) if (s.enabled) Print("sprite " + o.name + ": " + s.spriteName);
					foreach (UISlider s in o.GetComponents<UISlider>()) Print("slider " + o.name + ": " + s.sliderValue.ToString(CultureInfo.InvariantCulture));
					foreach (UICheckbox b in o.GetComponents<UICheckbox>()) Print("checkbox " + o.name + ": " + b.isChecked);
					foreach (AudioSource a in o.GetComponents<AudioSource>()) Print("volume " + o.name + ": " + a.volume.ToString(CultureInfo.InvariantCulture));
				}
				return true;
			case "prefs":
				foreach (string k in PlayerPrefs.Keys) Print(k + " = " + PlayerPrefs.Describe(k));
				return true;
		}
		// False makes Program print "unknown command".
		return false;
	}
}
