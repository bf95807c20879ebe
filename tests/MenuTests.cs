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
		Assert.Empty(Engine.Exceptions);
	}
}
