// A run without the tutorial: the track it keeps getting, and how a death ends it.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	static int PiecesUp() { return Engine.AllObjects.Count(o => o.activeInHierarchy && o.GetComponent<PiecePrefab>() != null); }

	// Made invincible as Favor of Gods makes it, the hero takes every corner by itself, but must jump for the rope of level 4.
	[Fact]
	public void TheTrackKeepsComingForAMinuteOfLevelsUpToTheRopeThatCarriesTheHeroOver()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		hero.invincible = true;
		int most = 0;
		for (int i = 0; i < 30; i++)
		{
			game.Run("wait 2");
			most = Math.Max(most, PiecesUp());
		}
		Assert.Equal("Running", hero.state);
		Assert.True(TrackPool.instance.RealLevel >= 3, "level " + TrackPool.instance.RealLevel);
		Assert.True(most <= 12, most + " pieces up at once");
		Assert.DoesNotContain(game.Output, l => l.Contains("Needs more track pieces") || l.Contains("No Piece"));

		game.Run("wait 4.57", "swipe up", "wait 0.5");
		Assert.Equal("RopeSwing", hero.state);
		PiecePrefab rope = hero.current_piece;
		game.Run("wait 2");
		Assert.Equal("Running", hero.state);
		Assert.True(hero.character_controller.isGrounded);
		Assert.NotSame(rope, hero.current_piece);
		Assert.Empty(Engine.Exceptions);
	}

	// The hero runs off the first corner, a fall, which costs no life but is a death.
	[Fact]
	public void AFallOffersASaveMeAndSkippingItShowsTheResults()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		game.Run("wait 7.5");
		Assert.Equal("Dead", Player_Controller.instance.state);
		Assert.Equal(1, Player_Life.instance.deathCount);
		Assert.Equal(1, Player_Life.instance.lifeCount);
		Assert.False(ScoreManager.instance.canCount);

		game.Run("wait 2");
		Assert.True(UIManager.instance.canShowGem);
		Assert.True(UIManager.instance.UIPanels[1].activeSelf);
		Assert.True(UIManager.instance.gameOverPanels[0].activeSelf);
		Assert.Equal("x3", GameScene.Named("Button_GemRevive").GetComponent<Button_GemRevive>().gemLabel.text);

		game.Run("click Button_SkipSaveMe", "wait 1");
		Assert.False(UIManager.instance.gameOverPanels[0].activeSelf);
		Assert.True(UIManager.instance.gameOverPanels[1].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGames"));
		Assert.True(PlayerPrefs.HasKey("TotalSwings") && PlayerPrefs.GetInt("ScoreNR") > 0);
		Assert.Equal("Idle", Player_Controller.instance.state);
		Assert.Equal(0, Player_Life.instance.deathCount);
		Assert.Empty(Engine.Exceptions);
	}

	// Paying 3 of the 5 starting gems revives the hero; the next death in the run costs 5, and letting that offer run out ends the run.
	// The revival's challenge reward is kept by a player who leaves the challenges before its count-up ends.
	[Fact]
	public void GemsBuyARevivalAndEachDeathOfTheRunRaisesThePrice()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		game.Run("wait 9.5", "click Button_GemRevive");
		Assert.Equal(2, PlayerPrefs.GetInt("GemTotal"));
		game.Run("wait 4");
		Player_Controller hero = Player_Controller.instance;
		Assert.Equal("Running", hero.state);
		// The barrier along the track is up while the hero revives, and fades out 2 s into it for good.
		Collider barrier = hero.current_piece.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>();
		Assert.True(hero.revive && barrier.enabled);
		game.Run("wait 3");
		barrier = hero.current_piece.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>();
		Assert.True(hero.revive && !barrier.enabled);

		game.Run("wait 15");
		Assert.Equal(2, Player_Life.instance.deathCount);
		Assert.True(UIManager.instance.gameOverPanels[0].activeSelf);
		Assert.Equal("x5", GameScene.Named("Button_GemRevive").GetComponent<Button_GemRevive>().gemLabel.text);
		game.Run("wait 4");
		Assert.True(UIManager.instance.gameOverPanels[1].activeSelf);
		int coins = PlayerPrefs.GetInt("CoinTotal");
		game.Run("wait 1", "click Button_MenuGameOver", "click Button_Challenges", "click Button_Collect", "click Button_BackChallenges");
		Assert.True(PlayerPrefs.HasKey("ChallengeReward20"));
		Assert.Equal(coins + 25, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(coins + 25, CoinManager.instance.coinTotal);
		Assert.Empty(Engine.Exceptions);
	}

	// The AdMob banner is up while running, down at pause and at the save-me offer, and off on the menu; the results show an interstitial.
	// A saved ProVersion asks for no ad at all.
	[Fact]
	public void AdsShowDuringAndAfterARunButNotForPro()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		game.Run("wait 6");
		Assert.NotNull(Prime31.AdMobAndroid.banner);
		game.Run("click Button_Pause");
		Assert.Null(Prime31.AdMobAndroid.banner);
		game.Run("click Button_Resume");
		Assert.NotNull(Prime31.AdMobAndroid.banner);
		game.Run("wait 7");
		Assert.True(UIManager.instance.gameOverPanels[0].activeSelf);
		Assert.Null(Prime31.AdMobAndroid.banner);
		game.Run("click Button_SkipSaveMe", "wait 8");
		Assert.Contains("AdMob: displayInterstitial YOUR_ADMOB_INTERSTITIAL_ID_1", game.Output);
		game.Run("click Button_MenuGameOver");
		Assert.True(UIManager.instance.UIPanels[4].activeSelf);
		Assert.Null(Prime31.AdMobAndroid.banner);

		// The next launch has Pro and the tutorial done, as its end saves it.
		PlayerPrefs.SetString("ProVersion", "ProVersion");
		PlayerPrefs.SetString("Tutorial", "Tutorial");
		PlayerPrefs.Save();
		game.Restart();
		int from = game.Output.Count;
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Play", "wait 13", "click Button_SkipSaveMe", "wait 8");
		Assert.True(UIManager.instance.UIPanels[1].activeSelf && UIManager.instance.gameOverPanels[1].activeSelf);
		Assert.DoesNotContain(game.Output.Skip(from), l => l.StartsWith("AdMob: create") || l.Contains("Interstitial"));
		Assert.Empty(Engine.Exceptions);
	}

	// A new hero, who never opened the armor screen, invincible as Favor of Gods makes it (the score counts 3 times as fast): in a
	// run with a hit (its one life, bought back with gems) the score steps its multiplier at 100,000 but earns nothing; in the next
	// run, which counts from 0 at the first rate again (about 480 a half second, not 990), without a hit or revival, 100,000 earns
	// the no-hit achievement, reported once at the game over, which comes at level 2's enemy once the invincibility ends (its piece,
	// passed while invincible before, is harmful again).
	[Fact]
	public void TheScoreStepsAt100kWhereOnlyARunWithoutAHitEarnsTheNoHitAchievement()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		Player_Controller hero = Player_Controller.instance;
		ScoreManager score = ScoreManager.instance;
		game.Run("wait 6", "swipe left", "wait 5", "swipe right", "wait 7.7", "swipe right", "wait 4");
		Assert.Equal(0, Player_Life.instance.lifeCount);
		game.Run("click Button_GemRevive", "wait 4");
		hero.invincible = score.invincible = true;
		game.Run("wait 26");
		Assert.Equal(1, score.multiplier);
		Assert.Equal(score.score.ToString(), score.scoreLabel.text);
		game.Run("wait 1");
		Assert.True(score.score >= 100000 && score.multiplier == 2);
		Assert.False(PlayerPrefs.HasKey("Achievement_noHit100k"));

		hero.invincible = false;
		game.Run("wait 5", "click Button_SkipSaveMe", "wait 1", "click Button_RunAgain", "wait 2");
		Assert.Equal(1, score.multiplier);
		Assert.InRange(score.score, 1800f, 2000f);
		hero.invincible = score.invincible = true;
		game.Run("wait 34");
		Assert.True(PlayerPrefs.HasKey("Achievement_noHit100k"));
		hero.invincible = false;
		game.Run("wait 0.5");
		Assert.Equal("Dead", hero.state);
		Assert.Equal(2, hero.current_piece.Enemies[0].GetComponent<Enemy>().level);
		game.Run("wait 2.5", "click Button_SkipSaveMe", "wait 1");
		Assert.Single(game.Output, l => l.StartsWith("Achievements: report Achievement_noHit100k"));
		Assert.Empty(Engine.Exceptions);
	}
}
