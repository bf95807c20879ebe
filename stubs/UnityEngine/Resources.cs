// Stand-in for UnityEngine.Resources, TextAsset and AsyncOperation (Unity engine): text assets read from <app dir>/Resources/<name>.txt.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; }
		internal TextAsset(string name, string text) { this.name = name; this.text = text; }
	}

	public class AsyncOperation : YieldInstruction { }

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			// Types other than text assets give null here; Unity loads any type.
			if (!typeof(T).IsAssignableFrom(typeof(TextAsset))) return null;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(Path.GetFileName(path), File.ReadAllText(file)) as T : null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
