// The start: plays Unity's part for the game in src/ - registers the scenes, loads scene 0 and runs the commands read from standard input.
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Engine.Reset();
		if (Array.IndexOf(args, "--cutscenes") >= 0) CutsceneScenes.Register(); else GameScene.Register();
		Engine.LoadScene(0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			if (!Commands.Run(line)) Console.WriteLine("unknown command: " + line);
		}
		return 0;
	}
}
