// The menu's screens, opened from the title as a player would.
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheWeaponsScreenMarksTheWeaponTheHeroOwnsAndCarries()
	{
		using var game = new SceneHarness();
		game.NewHero();
		game.Run("click Button_Menu", "click Button_Weapons");
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon0_Sting"));
		Assert.Equal("Equipped", UIManager.instance.weaponLabelLevel.GetComponent<UILabel>().text);
		// Paged on to the next weapon and back out: the screen opens on the carried one again.
		game.Run("click Button_Right", "click Button_BackWeapons", "click Button_Weapons");
		Assert.Equal(0, UIManager.instance.weaponCount);
		Assert.Equal("Equipped", UIManager.instance.weaponLabelLevel.GetComponent<UILabel>().text);
		Assert.Empty(Engine.Exceptions);
	}

	static UILabel Label(GameObject[] labels, int i) { return labels[i].GetComponent<UILabel>(); }

	// The tutorial's enemy killed; then the tutorial run on to its end and a death there, the save-me offer skipped.
	static void Kill(SceneHarness game)
	{
		game.Run("wait 10.5", "swipe left", "wait 6.5", "click Button_AttackTutorial", "wait 1.25", "click Button_EnemyTutorial", "wait 0.75", "tap");
	}

	static void KillThenDie(SceneHarness game)
	{
		Kill(game);
		game.Run("wait 27", "click Button_SkipSaveMe");
	}

	// A gem revival completes challenge 21; its reward, 25 coins, can be claimed once.
	[Fact]
	public void AFirstRevivalCompletesAChallengeWhoseCoinsAreClaimedOnce()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		game.Run("wait 9.5", "click Button_GemRevive", "wait 22", "click Button_SkipSaveMe", "wait 1", "click Button_MenuGameOver");
		ChallengesManager challenges = ChallengesManager.instance;
		Assert.True(challenges.challengeArrow.activeSelf);
		game.Run("click Button_Challenges");
		Assert.Equal(1f, challenges.progressBar[20].sliderValue);
		game.Run("click Button_Collect", "wait 1.1");
		Assert.Equal(25, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(25, PlayerPrefs.GetInt("TotalCoinsStat"));
		Assert.Equal("25", challenges.coinLabel.text);
		Assert.True(PlayerPrefs.HasKey("ChallengeReward20"));
		Assert.Equal("Claimed", challenges.rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text);
		game.Run("click Button_Collect", "click Button_BackChallenges");
		Assert.Equal(25, PlayerPrefs.GetInt("CoinTotal"));
		Assert.False(challenges.challengeArrow.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	// The stats screen of a later launch shows the first run's kill and the game.
	[Fact]
	public void TheStatsScreenShowsTheSavedTotalsOfTheRuns()
	{
		using var game = new SceneHarness();
		game.TutorialRun();
		KillThenDie(game);
		game.Restart();
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Menu", "click Button_Stats");
		GameObject[] stats = UIManager.instance.statLabels;
		Assert.Equal("Most Kills: 1", Label(stats, 2).text);
		Assert.Equal("Total Games: 1", Label(stats, 3).text);
		Assert.Equal("Total Kills: 1", Label(stats, 5).text);
		Assert.Equal("10%", Label(stats, 8).text);
		Assert.Empty(Engine.Exceptions);
	}

	static float[] Volumes() { return new[] { AudioMusic.instance.GetComponent<AudioSource>().volume, AudioSound.instance.GetComponent<AudioSource>().volume }; }

	// Sliders moved are heard, saved on leaving the options, and used and given back on the next launch; credits and privacy open over them.
	[Fact]
	public void TheOptionsSaveTheSlidersAndOpenCreditsAndPrivacy()
	{
		using var game = new SceneHarness();
		game.NewHero();
		Assert.Equal(new[] { 1f, 1f }, Volumes());
		game.Run("click Button_Menu", "click Button_Options");
		UIManager ui = UIManager.instance;
		Assert.Equal(new[] { 0.4f, 1f, 1f }, System.Array.ConvertAll(ui.optionSliders, s => s.sliderValue));
		Assert.False(ui.optionsPanels[2].activeSelf);
		game.Run("slide optionSliders0 0.7", "slide optionSliders1 0.2", "slide optionSliders2 0.3", "click Button_Credits");
		Assert.Equal(0.7f, Player_Controller.instance.sensitivity);
		Assert.True(ui.optionsPanels[1].activeSelf && !ui.optionsPanels[0].activeSelf);
		game.Run("click Button_BackCredits", "click Button_Privacy");
		Assert.True(ui.optionsPanels[2].activeSelf && !ui.optionsPanels[0].activeSelf);
		game.Run("click Button_BackPrivacy", "click Button_BackOptions");
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(new[] { 0.2f, 0.3f }, Volumes());
		game.Restart();
		game.Run("wait 11", "click Button_CloseDiscount");
		Assert.Equal(new[] { 0.2f, 0.3f }, Volumes());
		game.Run("click Button_Menu", "click Button_Options");
		Assert.Equal(new[] { 0.7f, 0.2f, 0.3f }, System.Array.ConvertAll(UIManager.instance.optionSliders, s => s.sliderValue));
		Assert.Empty(Engine.Exceptions);
	}

	// Pause slows time to a crawl, Resume counts down back to full speed, the app sent to the background and Escape pause too,
	// and the pause menu leads to the menu.
	[Fact]
	public void PauseResumeAndEscapeDuringARunAndThePauseMenuLeadsHome()
	{
		using var game = new SceneHarness();
		game.RunWithoutTutorial();
		GameObject pause = UIManager.instance.UIPanels[12];
		game.Run("wait 6", "click Button_Pause");
		Assert.True(Time.timeScale < 0.001f && pause.activeSelf);
		game.Run("click Button_Resume", "wait 2");
		Assert.True(Time.timeScale < 0.001f && !pause.activeSelf);
		game.Run("wait 1.2");
		Assert.Equal(1f, Time.timeScale);
		game.Run("background", "foreground");
		Assert.True(Time.timeScale < 0.001f && pause.activeSelf);
		game.Run("click Button_Resume", "wait 3.2", "key Escape", "alert No");
		Assert.True(Time.timeScale < 0.001f && pause.activeSelf);
		game.Run("click Button_MenuPause", "click Button_YesMenu");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(UIManager.instance.UIPanels[4].activeSelf && !pause.activeSelf && !UIManager.instance.UIPanels[0].activeSelf);
		Assert.Equal("Idle", Player_Controller.instance.state);
		Assert.False(Engine.QuitRequested);
		Assert.Empty(Engine.Exceptions);
	}

	// A hero 95% into level 1 reaches level 2 with the kill, which drops the banner during the run; the results show it and pay
	// 50 coins, and Run Again starts the next run.
	[Fact]
	public void AKillLevelsTheHeroUpAndTheResultsPayTheLevelsCoins()
	{
		using var game = new SceneHarness();
		game.NewHero();
		game.Restart();
		PlayerPrefs.SetFloat("Experience_Sting", 0.95f);
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Play");
		Kill(game);
		game.Run("wait 1", "show");
		Assert.Contains("label panelLevelUp_0: Level up!", game.Output);
		game.Run("wait 26", "click Button_SkipSaveMe");
		Assert.Equal(2, PlayerPrefs.GetInt("Level_Sting"));
		int coins = PlayerPrefs.GetInt("CoinTotal");
		game.Run("wait 8");
		UIManager ui = UIManager.instance;
		Assert.True(ui.gameOverPanels[5].activeSelf);
		Assert.Equal("x50", Label(ui.levelUpAssets, 1).text);
		Assert.Equal(coins + 50, PlayerPrefs.GetInt("CoinTotal"));
		game.Run("click Button_BackFromLevelUp", "click Button_RunAgain", "wait 5");
		Assert.False(ui.UIPanels[1].activeSelf);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.Equal(2, PlayerPrefs.GetInt("TotalGames"));
		Assert.Empty(Engine.Exceptions);
	}

	// The discount panel opens from the title; in the store a free video grants a gem, and nothing is ever bought.
	[Fact]
	public void TheDiscountAndStoreOpenAndAStoreVideoGrantsAGemButNothingIsBought()
	{
		using var game = new SceneHarness();
		game.NewHero();
		UIManager ui = UIManager.instance;
		game.Run("click Button_Discount");
		Assert.True(ui.UIPanels[16].activeSelf && !ui.UIPanels[2].activeSelf);
		game.Run("click Button_CloseDiscount", "click Button_Menu", "click Button_Store");
		Assert.True(ui.storeAssets[0].gameObject.activeSelf && !ui.storeAssets[2].gameObject.activeSelf);
		Assert.Equal("Owned", IAP_Manager.instance.purchaseLabels[7].text);
		Assert.Equal("Buy Now", IAP_Manager.instance.purchaseLabels[6].text);
		game.Run("click Button_Video_Store", "click Button_BackStore");
		Assert.Equal(6, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal("6", GameScene.Named("Label_Gems").GetComponent<UILabel>().text);
		Assert.False(PlayerPrefs.HasKey("ProVersion") || PlayerPrefs.HasKey("XPMod2") || PlayerPrefs.HasKey("Lioness"));
		Assert.Empty(Engine.Exceptions);
	}

	// A purchase the billing reports grants its product: a gem pack adds its gems, the Pro product saves ProVersion and ends the ads.
	[Fact]
	public void AReportedPurchaseGrantsItsProduct()
	{
		using var game = new SceneHarness();
		game.NewHero();
		game.Run("click Button_Menu", "click Button_Store");
		Prime31.GoogleIABManager.ReportPurchaseForTest("com.fensarix.gem20");
		game.Run("wait 0.6");
		Assert.Equal(25, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal("25", IAP_Manager.instance.menuLabels[1].text);
		Assert.True(UIManager.instance.storeAssets[2].gameObject.activeSelf);
		Prime31.GoogleIABManager.ReportPurchaseForTest("com.fensarix.proversion");
		Assert.Equal("ProVersion", PlayerPrefs.GetString("ProVersion"));
		Assert.False(XPManager.instance.xpPenalty);
		int from = game.Output.Count;
		game.Run("click Button_BackPurchase", "click Button_BackStore", "click Button_PlayGameFromMenu", "wait 5");
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.DoesNotContain(game.Output.GetRange(from, game.Output.Count - from), l => l.StartsWith("AdMob: create") || l.Contains("Interstitial"));
		Assert.Empty(Engine.Exceptions);
	}
}
