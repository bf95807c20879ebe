// The run as a player meets it: corners and the fork, jumps and slides, tilt, gems and treasure, the levels' own setups.
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests
{
	static float Sideways(Player_Controller hero, PiecePrefab straight)
	{
		Vector3 off = hero.transform.position - straight.transform.position, right = straight.transform.right;
		return off.x * right.x + off.z * right.z;
	}

	// Without invincibility: a left and a right corner, then the fork's right branch, where a jump clears the wall; a jump at a corner
	// is a fall.
	[Fact]
	public void SwipesTakeTheCornersAndTheForksRightBranchWhereAJumpClearsTheWallButAJumpAtACornerFalls()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		game.Run("wait 6", "swipe left", "wait 1");
		Assert.True(hero.transform.forward.x < -0.99f);
		game.Run("wait 4", "swipe right", "wait 1");
		Assert.True(hero.transform.forward.z > 0.99f);

		game.Run("wait 6.7");
		PiecePrefab fork = hero.current_piece;
		Assert.Equal(TriggerState.turnLeftOrRight, fork.type);
		game.Run("swipe right", "wait 0.8");
		Assert.Same(fork.NextPathRight.GetComponent<PiecePrefab>(), hero.current_piece);
		Assert.False(fork.NextPath.gameObject.activeSelf);
		Assert.Single(hero.current_piece.Obstacles);

		game.Run("wait 0.44", "swipe up", "wait 0.1");
		Assert.Equal("Jump", hero.sub_state);
		game.Run("wait 1");
		Assert.Equal("Running", hero.state);
		Assert.Equal("Grounded", hero.sub_state);
		Assert.Equal(0, Player_Life.instance.deathCount);

		// The enemy ahead ends that run; in the next, a jump instead of the first corner's turn hits its Cliff and is a fall.
		game.Run("wait 4", "click Button_SkipSaveMe", "wait 1", "click Button_RunAgain", "wait 7.2", "swipe up", "wait 0.3");
		Assert.Equal(TriggerState.turnRight, hero.current_piece.type);
		Assert.Equal("Dead", hero.state);
		game.Run("wait 2.5");
		Assert.True(UIManager.instance.canShowGem);
		Assert.True(UIManager.instance.gameOverPanels[0].activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	// A slide cut short by a tap, or ended by a wall's stun (the hero has a life to spare), leaves the hero at full height again.
	[Fact]
	public void ASlideCutShortByATapOrStoppedByAWallLeavesTheHeroAtFullHeight()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		game.Run("wait 5", "swipe down");
		Assert.Equal(1f, hero.character_controller.height);
		game.Run("tap", "wait 0.85");
		Assert.Equal("Grounded", hero.sub_state);
		Assert.Equal(2f, hero.character_controller.height);

		Player_Life.instance.lifeCount = 2;
		game.Run("swipe left", "wait 5", "swipe right", "wait 7.7", "swipe right", "wait 1.2", "swipe down", "wait 0.3");
		Assert.Equal("Stunned", hero.state);
		Assert.Equal("Slide", hero.sub_state);
		game.Run("wait 1.5");
		Assert.Equal("Running", hero.state);
		Assert.Equal(2f, hero.character_controller.height);
		Assert.Empty(Engine.Exceptions);
	}

	// Tilting the device moves the hero off the middle of the path, as far as 2 units either way.
	[Fact]
	public void TiltSteersTheHeroAcrossThePath()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		game.Run("wait 4.7");
		PiecePrefab straight = hero.current_piece;
		Assert.Equal(0f, Sideways(hero, straight), 2);
		game.Run("tilt 1", "wait 0.3");
		Assert.Equal(2f, Sideways(hero, straight), 2);
		game.Run("tilt -0.5", "wait 0.5");
		Assert.Equal(-2f, Sideways(hero, straight), 2);
		Assert.Same(straight, hero.current_piece);
		Assert.Empty(Engine.Exceptions);
	}

	// Invincible as Favor of Gods makes it: the hero runs through a gem, and a tap at the treasure box opens it.
	[Fact]
	public void AGemIsTakenAndAnAttackOpensTheTreasureBox()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller.instance.invincible = true;
		GameObject gem = GameScene.Named("L1_2").GetComponentsInChildren<Collider>(true).Single(c => c.tag == "Gem").gameObject;
		game.Run("wait 14.2");
		Assert.False(gem.activeSelf);
		Assert.Equal(6, CoinManager.instance.gemCount);
		Assert.Equal(6, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal(0, CoinManager.instance.coinCount);

		game.Run("tap", "wait 0.5");
		Assert.InRange(CoinManager.instance.coinCount, 5, 39);
		Assert.Equal(CoinManager.instance.coinCount.ToString(), CoinManager.instance.coinLabel.text);
		Assert.Empty(Engine.Exceptions);
	}

	// Invincible: level 2's enemy (level 2) parries the first weapon, which stops the hero for half a second, a jump attack too; on
	// a later launch, with the tutorial done and the damage 2 that equipping a stronger weapon saves, the same blow kills it.
	[Fact]
	public void LevelTwosEnemyParriesTheFirstWeaponAndFallsToAStrongerOne()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller.instance.invincible = true;
		game.Run("wait 29.3", "tap", "wait 0.1");
		Enemy enemy = Player_Controller.instance.current_piece.Enemies[0].GetComponent<Enemy>();
		Assert.Equal("Parried", Player_Controller.instance.state);
		Assert.Equal("Parry", enemy.state);
		game.Run("wait 0.5");
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.Equal(0, StatsManager.instance.killCount);

		// A jump attack that lands on it is parried too; after it the hero can jump-attack, and be hurt, again.
		game.Restart();
		PlayerPrefs.SetString("Tutorial", "Tutorial");
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Play");
		Player_Controller.instance.invincible = true;
		game.Run("wait 29.2", "swipe up", "wait 0.15", "tap", "wait 0.6");
		Assert.Equal("Parry", Player_Controller.instance.current_piece.Enemies[0].GetComponent<Enemy>().state);
		game.Run("wait 1");
		Assert.False(Player_Controller.instance.jumpAttack);
		Assert.True(Player_Controller.instance.canAttackJump);

		game.Restart();
		PlayerPrefs.SetString("Tutorial", "Tutorial");
		PlayerPrefs.SetInt("Damage_Sting", 2);
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Play");
		Player_Controller.instance.invincible = true;
		game.Run("wait 30", "tap", "wait 0.1");
		enemy = Player_Controller.instance.current_piece.Enemies[0].GetComponent<Enemy>();
		Assert.True(enemy.Dead);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.Equal(1, StatsManager.instance.killCount);
		Assert.Empty(Engine.Exceptions);
	}

	// Level 4's cave: a hero who jumps at its mouth lands before the hub, walks it at 30 without tilt, and leaves it running.
	[Fact]
	public void AHeroWhoJumpsIntoLevelFoursCaveLandsWalksItsHubAndLeavesItRunning()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		hero.invincible = true;
		game.Run("wait 60", "swipe up", "wait 0.1");
		Assert.Equal("Jump", hero.sub_state);
		game.Run("wait 1.2");
		PiecePrefab cave = hero.current_piece;
		Assert.Equal("Hub", hero.state);
		Assert.True(hero.character_controller.isGrounded);
		Vector3 at = hero.transform.position;
		game.Run("tilt 1", "wait 0.2");
		Assert.Equal(6f, Vector3.Distance(at, hero.transform.position), 1);
		Assert.Equal(0f, Sideways(hero, cave), 2);
		game.Run("tilt 0", "wait 0.6");
		Assert.Equal("Running", hero.state);
		Assert.Equal("Grounded", hero.sub_state);
		Assert.NotSame(cave, hero.current_piece);
		Assert.True(hero.character_controller.isGrounded && hero.canJump);
		Assert.Empty(Engine.Exceptions);
	}

	// Invincible (a beam stuns even so): the cave blocks jumps, level 3 brings the water, and a slide passes under level 4's beam.
	[Fact]
	public void TheCaveBlocksJumpsLevelThreeHasWaterAndASlidePassesUnderTheBeam()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		hero.invincible = true;
		game.Run("wait 20.3", "swipe up", "wait 0.1");
		Assert.False(hero.canJump);
		Assert.Equal("Grounded", hero.sub_state);
		game.Run("wait 0.4", "swipe up", "wait 0.1");
		Assert.Equal("Jump", hero.sub_state);

		game.Run("wait 23.9");
		Assert.Equal(3, TrackPool.instance.RealLevel);
		Assert.True(TrackPool.instance.Levels[3].water.activeSelf);
		Assert.True(PlayerPrefs.HasKey("SwampRun"));

		// Up for level 4's rope (as in RunTests), then down just before the beam.
		game.Run("wait 19.54", "swipe up", "wait 2.38", "swipe down", "wait 0.1");
		Assert.Contains(hero.current_piece.GetComponentsInChildren<Collider>(), c => c.tag == "DeathWall");
		Assert.Equal("Slide", hero.sub_state);
		game.Run("wait 0.9");
		Assert.Equal("Running", hero.state);
		Assert.Equal(1, Player_Life.instance.lifeCount);
		Assert.Empty(Engine.Exceptions);
	}
}
