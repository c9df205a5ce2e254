/*
 * Checks the player defaults already saved when the test begins and the English strings, then
 * shows that loading the main menu with a French language pref switches the strings and
 * MainMenu.currLang.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void FirstRunSavesTheNewPlayerAndPicksTheSavedLanguage() {
		Assert.Equal(100, PlayerPrefs.GetInt("health"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("speed"));
		Assert.Equal(1, PlayerPrefs.GetInt("powerslots"));
		for (int i = 1; i <= 3; i++) Assert.Equal("none", PlayerPrefs.GetString("PowerSlot" + i));
		Assert.Equal("TIME:", LanguageClass.myStrings["TIME"]);
		Assert.EndsWith("Speed increase: 60%", PowersClass.speedInfo);

		Run("pref language french", "load Scene_00_MainMenu", "run 0.02");
		Assert.Equal("TEMPS :", LanguageClass.myStrings["TIME"]);
		Assert.Equal("french", MainMenu.currLang);
	}
}
