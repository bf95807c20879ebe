// The tutorial run: its revive in place of game over, its enemy, and its rage prompt.
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	// The tutorial up to its enemy: the hero turns at the first corner and takes both attack prompts, and is then just short of it.
	static SceneHarness ToTheEnemy(out Enemy enemy)
	{
		var game = new SceneHarness();
		game.TutorialRun();
		game.Run("wait 10.5", "swipe left", "wait 6.5", "click Button_AttackTutorial", "wait 1.25", "click Button_EnemyTutorial", "wait 0.75");
		enemy = GameManager.instance.tutorialEnemies[0].GetComponent<Enemy>();
		return game;
	}

	[Fact]
	public void DeathByTheEnemyRevivesTheHeroThereWithTheEnemyRearmed()
	{
		using var game = ToTheEnemy(out Enemy enemy);
		game.Run("wait 1");
		Assert.Equal("Dead", Player_Controller.instance.state);
		Assert.Equal("Attack", enemy.state);
		Assert.Equal(1, Player_Life.instance.deathCount);
		game.Run("wait 4");
		Assert.False(UIManager.instance.UIPanels[1].activeSelf);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.Equal("Part05", Player_Controller.instance.current_piece.name);
		Assert.Equal(1, Player_Life.instance.lifeCount);
		Assert.Equal("Idle", enemy.state);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATapInReachKillsTheEnemyAndTheNextRunRearmsIt()
	{
		using var game = ToTheEnemy(out Enemy enemy);
		game.Run("tap", "wait 0.5");
		KillTrigger kill = enemy.GetComponentsInChildren<KillTrigger>().Single();
		Assert.True(enemy.Dead);
		Assert.Equal("Die", enemy.state);
		Assert.Equal(1, StatsManager.instance.killCount);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.False(kill.GetComponent<Collider>().enabled || kill.deathTrigger.enabled);

		game.Run("click Button_Pause", "click Button_Restart", "click Button_YesRestart", "wait 8");
		Assert.True(enemy.gameObject.activeInHierarchy);
		Assert.False(enemy.Dead);
		Assert.Equal("Idle", enemy.state);
		Assert.True(kill.GetComponent<Collider>().enabled && kill.deathTrigger.enabled);
		Assert.Empty(Engine.Exceptions);
	}

	// A store-bought rage multiplier of 4 fills the meter in 25 s of running; the hero runs off the first corner and is revived meanwhile.
	[Fact]
	public void TheFirstFullRageMeterHoldsPlayOnItsPromptThenADoubleTapStartsTheAbility()
	{
		using var game = new SceneHarness();
		game.NewHero();
		game.Restart();
		PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Play", "wait 10");
		UISlider meter = RageManager.instance.rageSlider;
		Assert.InRange(meter.sliderValue, 0.1f, 0.3f);

		game.Run("wait 60");
		Assert.Equal(1f, meter.sliderValue);
		Assert.True(UIManager.instance.tutorialObjects[4].activeInHierarchy);
		Assert.True(Time.timeScale < 0.001f);

		game.Run("click Button_RageTutorial");
		Assert.False(UIManager.instance.tutorialObjects[4].activeSelf);
		Assert.Equal(1f, Time.timeScale);
		game.Run("tap 2", "wait 1");
		Assert.True(Player_Controller.instance.protection);
		Assert.True(meter.sliderValue < 1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Ability_1"));
		Assert.Empty(Engine.Exceptions);
	}
}
