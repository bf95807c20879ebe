// The cutscene viewer's scenes: build index i holds Cutscene(i+1), the paths it names and the four Cutscene_Play buttons.
using UnityEngine;
using static Filler;

public static class CutsceneScenes
{
	/// <summary>
	/// One entry per build index, each space-separated name becoming an iTweenPath of three nodes:
	/// index 0 makes "Camera" and "PlayerPath", index 6 "Camera" and "Gnome".
	/// </summary>
	static readonly string[] Paths = { "Camera PlayerPath", "Camera", "Camera", "Dragon", "Camera", "Camera", "Camera Gnome" };

	public static void Register()
	{
		for (int i = 0; i < 7; i++)
		{
			// The copy gives each lambda its own index; capturing i itself would share the loop
			// variable.
			int n = i;
			Engine.RegisterScene(i, () => Build(n));
		}
	}

	static void Build(int i)
	{
		GameObject cam = Go("Main Camera", null, "Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 5f, -20f);
		foreach (string path in Paths[i].Split(' '))
			GameScene.Path(path, new Vector3(0f, 5f, -20f), new Vector3(10f, 5f, 0f), new Vector3(0f, 5f, 20f));
		// The Cutscene script is found by type name, and its "nimus" field is filled with an
		// object that carries an Animation.
		Fill(Go("Cutscene" + (i + 1), null, "Cutscene" + (i + 1)).GetComponent(T("Cutscene" + (i + 1))), "nimus Animation");
		GameObject ui = Go("UI Root", null);
		var buttons = new GameObject[4];
		string[] names = { "Play", "NextScene", "PreviousScene", "Restart" };
		for (int b = 0; b < 4; b++)
		{
			buttons[b] = Go(names[b], ui.transform, "BoxCollider");
			Go("Sprite", buttons[b].transform, "UISprite");
			Go("Label", buttons[b].transform, "UILabel").GetComponent<UILabel>().text = names[b].Replace("Scene", "");
		}
		// Each button gets the same array of all four buttons, set after all four exist.
		foreach (GameObject b in buttons) b.AddComponent<Cutscene_Play>().buttons = buttons;
	}
}
