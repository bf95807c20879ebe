// The cutscene viewer (host --cutscenes): build indices 0 to 6 each hold one cutscene and the four Cutscene_Play buttons.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CutsceneTests
{
	static int Scene() { return SceneManager.GetActiveScene().buildIndex; }

	static string PlayLabel() { return GameScene.Named("Play").transform.GetChild(1).GetComponent<UILabel>().text; }

	[Fact]
	public void TheButtonsStepThroughTheSevenCutscenesAndPlayEach()
	{
		using var game = new SceneHarness(cutscenes: true);
		game.Run("click PreviousScene");
		Assert.Equal(0, Scene());
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(i, Scene());
			game.Run("click Play", "wait 2");
			Assert.Null(PlayLabel());
			game.Run("wait 14");
			Assert.Equal("Play", PlayLabel());
			Assert.Equal(1f, Time.timeScale);
			game.Run("click NextScene");
		}
		Assert.Equal(6, Scene());

		// Cutscene 3 plays in slow motion; Restart reloads its scene at normal speed.
		game.Run("click PreviousScene", "click PreviousScene", "click PreviousScene", "click PreviousScene", "click Play", "wait 2");
		Assert.Equal(2, Scene());
		Assert.True(Time.timeScale < 1f);
		GameObject before = GameScene.Named("Play");
		game.Run("click Restart");
		Assert.Equal(2, Scene());
		Assert.Equal(1f, Time.timeScale);
		Assert.NotSame(before, GameScene.Named("Play"));
		Assert.Equal("Play", PlayLabel());
		Assert.Empty(Engine.Exceptions);
	}
}
