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
		Engine.Log = Output.Add;
		if (cutscenes) CutsceneScenes.Register(); else GameScene.Register();
		Engine.LoadScene(0);
	}

	public void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Commands.Run(line), "unknown command: " + line);
	}

	public void Dispose()
	{
		Engine.Log = Console.WriteLine;
		File.Delete(prefs);
	}
}
