// First launch: English, the title, a new game, a hero, and the tutorial run along the placed track.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FirstLaunchTests
{
	[Fact]
	public void FirstLaunchReachesTheTutorialRun()
	{
		using var game = new SceneHarness();
		game.Run("wait 1.5", "click Button_USA", "wait 1");
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

		// The title fly-by ends on the New Game button alone, since no hero is saved yet: no Play, and no way round to it.
		game.Run("wait 10");
		Assert.True(GameScene.Named("Button_NewGame").activeInHierarchy);
		Assert.False(GameScene.Named("Button_Play").activeInHierarchy || GameScene.Named("Button_Discount").activeInHierarchy || GameScene.Named("Button_SetLocalization").activeInHierarchy);
		game.Run("click Button_NewGame", "wait 2.5", "click Button_Sting", "click Button_YesCharacter", "wait 7");
		Assert.Equal(1, PlayerPrefs.GetInt("Sting"));
		Assert.Equal("Sting", PlayerPrefs.GetString("ActivePlayer"));

		game.Run("click Button_CloseDiscount", "click Button_Play", "wait 5");
		Player_Controller hero = Player_Controller.instance;
		Assert.Equal("Running", hero.state);
		Assert.True(GameManager.instance.tutorial);
		Assert.StartsWith("Part0", hero.current_piece.name);
		Vector3 before = hero.transform.position;
		game.Run("wait 2");
		Assert.Equal("Running", hero.state);
		Assert.True(hero.transform.position.z - before.z > 50f, "the hero ran " + (hero.transform.position.z - before.z));
		Assert.True(hero.character_controller.isGrounded);
		Assert.Empty(Engine.Exceptions);
	}

	// A tap skips the title fly-by to its end: New Game for a new player; for a returning one the discount offer, then Play and Menu.
	[Fact]
	public void ATapSkipsTheTitleFlyBy()
	{
		using var game = new SceneHarness();
		game.Run("wait 1.5", "click Button_USA", "wait 1", "tap");
		Assert.True(GameScene.Named("Button_NewGame").activeInHierarchy);
		game.Run("click Button_NewGame", "wait 2.5", "click Button_Sting", "click Button_YesCharacter", "wait 7", "click Button_CloseDiscount");
		game.Restart();
		game.Run("wait 1", "tap");
		Assert.True(UIManager.instance.UIPanels[16].activeSelf);
		Assert.False(GameScene.Named("Button_Play").activeInHierarchy);
		game.Run("click Button_CloseDiscount");
		Assert.True(GameScene.Named("Button_Play").activeInHierarchy && GameScene.Named("Button_Menu").activeInHierarchy);
		Assert.Empty(Engine.Exceptions);
	}

	// The back key on the title asks whether to quit: No keeps the game, Yes quits.
	[Fact]
	public void TheBackKeyOnTheTitleAsksBeforeQuitting()
	{
		using var game = new SceneHarness();
		game.Run("wait 1.5", "click Button_USA", "wait 11", "key Escape");
		Assert.Contains(game.Output, l => l.StartsWith("Etcetera: showAlert Quit Game"));
		game.Run("alert No", "wait 1");
		Assert.False(Engine.QuitRequested);
		Assert.True(GameScene.Named("Button_NewGame").activeInHierarchy);
		game.Run("key Escape", "alert Yes");
		Assert.True(Engine.QuitRequested);
		Assert.Empty(Engine.Exceptions);
	}
}
