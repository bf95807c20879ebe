// The title menu's armor, weapons, abilities and characters screens, used as a player would.
using System.Linq;
using UnityEngine;
using Xunit;

public class GearTests
{
	// Sting back at the menu at a level and with coins that earlier runs would have saved.
	static SceneHarness Menu(int level, int coins)
	{
		// NewHero plays a first launch through to a saved Sting; Restart then relaunches, so the
		// title below is the one a returning player gets.
		var game = new SceneHarness();
		game.NewHero();
		game.Restart();
		PlayerPrefs.SetInt("Level_Sting", level);
		PlayerPrefs.SetInt("CoinTotal", coins);
		// The 11-second wait outlasts the title fly-by, and a returning player is shown the
		// discount offer first, so it is closed before Button_Menu.
		game.Run("wait 11", "click Button_CloseDiscount", "click Button_Menu");
		return game;
	}

	static string Text(GameObject o) { return o.GetComponent<UILabel>().text; }

	[Fact]
	public void ArmorIsBoughtEquippedAndUpgradedWithCoinsAndRefusedWithoutThem()
	{
		using var game = Menu(10, 2750);
		UIManager ui = UIManager.instance;
		// Button_Right pages to armor 1; the first Buy_Equip on a piece not owned only buys it,
		// here for 2750 - 1750 = 1000 coins.
		game.Run("click Button_Armor", "click Button_Right", "click Button_Buy_Equip");
		Assert.Equal(1750, PlayerPrefs.GetInt("CoinTotal"));
		Assert.True(PlayerPrefs.HasKey("Armor_Sting1"));

		// A second Buy_Equip on the owned piece equips it, which also sets Sting's lives to 3.
		game.Run("click Button_Buy_Equip");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentArmor_Sting"));
		Assert.Equal(3, PlayerPrefs.GetInt("Life_Sting"));
		Assert.Equal("Equipped", Text(ui.armorLabels[1]));

		game.Run("click Button_UpgradeArmor");
		// The upgrade panel shows coins over price and disables the armor buttons' colliders until
		// it is left.
		Assert.Equal("1750/1500", Text(ui.armorUpgrades[5]));
		Assert.False(ui.armorButtonColliders[0].enabled);
		// Leaving and reopening the panel costs nothing; Yes then takes the 1500, leaving 1750 -
		// 1500 = 250, and closes the panel.
		game.Run("click Button_BackArmorUpgrade", "click Button_UpgradeArmor", "click Button_UpgradeArmorYes");
		Assert.Equal(1, PlayerPrefs.GetInt("Armor1Level_Sting"));
		Assert.Equal(250, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(3, RageManager.instance.rageMultiplier);
		Assert.False(ui.armorUpgrades[0].activeSelf);
		Assert.True(ui.armorButtonColliders[0].enabled);

		// Armor 2 costs more than the 250 left, so it is refused: nothing saved, coins unchanged,
		// the coin pop-up shown.
		game.Run("click Button_Right", "click Button_Buy_Equip");
		Assert.False(PlayerPrefs.HasKey("Armor_Sting2"));
		Assert.Equal(250, CoinManager.instance.coinTotal);
		Assert.True(GameScene.Named("CoinPopUp").activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AWeaponBoughtAndEquippedSetsTheHerosDamageAndOneTooDearIsRefused()
	{
		// Two Rights page to weapon 2, bought for 600 - 100 = 500 coins and equipped; its damage,
		// 2, is set on the hero and saved.
		using var game = Menu(5, 600);
		game.Run("click Button_Weapons", "click Button_Right", "click Button_Right", "click Button_Buy_Equip", "click Button_Buy_Equip");
		Assert.Equal(100, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentWeapon_Sting"));
		Assert.Equal(2, Player_Battle.instance.damage);
		Assert.Equal(2, PlayerPrefs.GetInt("Damage_Sting"));
		Assert.True(UIManager.instance.playerWeapons_S1[2].activeSelf);
		Assert.False(UIManager.instance.playerWeapons_S1[0].activeSelf);

		// Weapon 1 costs more than the 100 left; Last() throws if no sound has played.
		game.Run("click Button_Left", "click Button_Buy_Equip");
		Assert.False(PlayerPrefs.HasKey("Weapon1_Sting"));
		Assert.Equal(100, CoinManager.instance.coinTotal);
		Assert.Equal("needMoreCoin", AudioSound.instance.GetComponent<AudioSource>().played.Last());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnAbilityIsBoughtWithCoinsAndSetWhenThePlayerSaysYesAndNotWhenNo()
	{
		// Ability 2, whose label is ability[1], costs 300 - 50 = 250 coins; once bought it reads
		// Equip, not yet Equipped.
		using var game = Menu(3, 300);
		UIManager ui = UIManager.instance;
		game.Run("click Button_Abilities", "click Button_Ability2");
		Assert.Equal(50, PlayerPrefs.GetInt("CoinTotal"));
		Assert.True(PlayerPrefs.HasKey("FrenziedBlade"));
		Assert.Equal("Equip", ui.ability[1].text);

		// A click on the owned ability asks before setting it; No closes the panel and leaves
		// Protection set.
		game.Run("click Button_Ability2", "click Button_NoAbility");
		Assert.False(ui.abilitySetPanel.activeSelf);
		Assert.Equal("Protection", RageManager.instance.rageAbility);
		Assert.Equal("Protection", PlayerPrefs.GetString("RageAbility"));

		game.Run("click Button_Ability2", "click Button_YesAbility");
		Assert.Equal("FrenziedBlade", PlayerPrefs.GetString("RageAbility"));
		Assert.Equal("FrenziedBlade", RageManager.instance.rageAbility);
		Assert.Equal("Equipped", ui.ability[1].text);
		Assert.Equal("Equip", ui.ability[0].text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AtLevelTenTheOtherHeroIsUnlockedAndCanBeSelected()
	{
		// Level 10 unlocks the other hero with no coins given; the 1.2-second wait comes before
		// her title is read.
		using var game = Menu(10, 0);
		game.Run("click Button_Characters", "click Button_MoveCharacterRight", "wait 1.2");
		Assert.Equal("Lioness", UIManager.instance.characterTitle.text);
		Assert.Equal("Select", GameScene.Named("Button_SelectCharacter").transform.GetChild(0).GetComponent<UILabel>().text);

		game.Run("click Button_SelectCharacter");
		Assert.Equal("Lioness", GameManager.instance.activePlayer);
		Assert.Equal("Lioness", PlayerPrefs.GetString("ActivePlayer"));
		// Lioness starts at level 1 with her first weapon while Sting was at 10, so level and
		// weapons are kept per hero.
		Assert.Equal(1, XPManager.instance.level);
		Assert.True(PlayerPrefs.HasKey("Weapon0_Lioness"));
		Assert.Empty(Engine.Exceptions);
	}
}
