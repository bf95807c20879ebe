// Stand-in for UnityEngine.PlayerPrefs (Unity engine): int/float/string saves kept in a text file (GAME_PREFS_FILE, default ./PlayerPrefs.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;
		static bool dirty;

		static PlayerPrefs() { Load(null); }

		/// <summary>
		/// Unity's PlayerPrefs cannot list its keys; this stub can, in ordinal order, copied to an
		/// array.
		/// </summary>
		public static IEnumerable<string> Keys { get { return values.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray(); } }

		public static string Describe(string key)
		{
			object v;
			if (!values.TryGetValue(key, out v)) return "(none)";
			if (v is int) return "int " + v;
			if (v is float f) return "float " + f.ToString(CultureInfo.InvariantCulture);
			return "string \"" + v + "\"";
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); dirty = true; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void Save()
		{
			var sb = new StringBuilder();
			// Unity keeps prefs in a platform store such as the Windows registry. Here each entry
			// becomes one line: a type letter, a tab, the escaped key, a tab, then the escaped
			// value, with floats written in round-trip form.
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string text = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
			dirty = false;
		}

		static void Set(string key, object value) { values[key] = value; dirty = true; }

		internal static void FlushIfDirty() { if (dirty) Save(); }

		internal static void Load(string path)
		{
			file = Path.GetFullPath(path ?? Environment.GetEnvironmentVariable("GAME_PREFS_FILE") ?? "PlayerPrefs.txt");
			values.Clear();
			dirty = false;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else values[key] = text;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
