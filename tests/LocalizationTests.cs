// Languages: texts from Resources/<language>.txt (the keys where there is none) and fonts per language, switched on the title.
using UnityEngine;
using Xunit;

public class LocalizationTests
{
	static string FirstPrompt() { return UIManager.instance.tutorialObjects[0].transform.GetChild(0).GetComponent<UILabel>().text; }

	[Fact]
	public void ALanguageChosenOnTheTitleIsSavedAndRelabelsTheGame()
	{
		using var game = new SceneHarness();
		game.TutorialRun();
		game.Run("wait 6");
		Assert.Equal("Tutorial 1", FirstPrompt());
		Assert.Equal(3, Localization.instance.fonts.Count);
		// A sprite widget takes its sprite's name from the language.
		GameObject icon = new GameObject("LocalizedIcon");
		icon.AddComponent<UISprite>();
		icon.AddComponent<UILocalize>().key = "tutorial1";
		game.Run("wait 0.1");
		Assert.Equal("Tutorial 1", icon.GetComponent<UISprite>().spriteName);

		game.Run("click Button_Pause", "click Button_MenuPause", "click Button_YesMenu", "click Button_Home", "click Button_SetLocalization", "click Button_Japan");
		Assert.Equal("Japanese", PlayerPrefs.GetString("Language"));
		Assert.Single(Localization.instance.fonts);
		Assert.Equal("japan_square_icon_64", UIManager.instance.languageIcon.spriteName);
		game.Run("click Button_CancelLocalization", "click Button_Play", "wait 6");
		Assert.Equal("tutorial1", FirstPrompt());
		Assert.Empty(Engine.Exceptions);
	}
}
