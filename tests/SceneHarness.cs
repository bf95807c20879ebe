// Starts the host's scenes in-process with a fresh save file and drives them with the console's commands.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class SceneHarness : IDisposable
{
	// Every line the engine recorded (Debug.Log, plugin calls, exceptions) and the commands printed.
	public readonly List<string> Output = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	public SceneHarness(bool cutscenes = false)
	{
		Engine.Reset(prefs);
		PluginsManager.canDisplayAd = true;
		Engine.Log = Output.Add;
		if (cutscenes) CutsceneScenes.Register(); else GameScene.Register();
		Engine.LoadScene(0);
	}

	public void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Commands.Run(line), "unknown command: " + line);
	}

	// First launch in English, up to the title with Sting chosen as the new hero.
	public void NewHero()
	{
		Run("wait 1.5", "click Button_USA", "wait 11", "click Button_NewGame", "wait 2.5", "click Button_Sting", "click Button_YesCharacter", "wait 7", "click Button_CloseDiscount");
	}

	// The new hero's first run, which is the tutorial.
	public void TutorialRun()
	{
		NewHero();
		Run("click Button_Play");
	}

	// A run without the tutorial: the new hero unticks it in the options and plays from the menu.
	public void RunWithoutTutorial()
	{
		NewHero();
		Run("click Button_Menu", "click Button_Options", "click Checkbox_Tutorial", "click Button_BackOptions", "click Button_PlayGameFromMenu");
	}

	// Quits and launches the game again on the same save; a new process starts with ads allowed, as the static field says.
	public void Restart()
	{
		Engine.Reset(prefs);
		PluginsManager.canDisplayAd = true;
		GameScene.Register();
		Engine.LoadScene(0);
	}

	public void Dispose()
	{
		Engine.Log = Console.WriteLine;
		File.Delete(prefs);
	}
}
