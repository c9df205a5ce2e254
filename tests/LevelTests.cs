/*
 * Tests the level and story scenes, driven by host commands: the start screen state, start, pause
 * and resume, the panel buttons that load other scenes, tutorials, frames per second, the story
 * panels, and the level after next. Each check reads the scene objects, the game's static fields,
 * PlayerPrefs, or the console text that Run and Output capture; the ad and billing calls show up
 * only in that text. Two tests point persistentDataPath at a folder without bundles to check the
 * "No Assets found" path.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	/// <summary>
	/// These are path prefixes into the PanelManager tree. A button's name is joined to one to
	/// click buttons on the pause panel and the complete panel.
	/// </summary>
	private const string Pause = "PanelManager/PanelIngameUI/PauseObj/";
	private const string Complete = "PanelManager/PanelLevelComplete/";

	[Fact]
	public void LevelStartsFromTheSelectedLevelWithItsSaveAndBundles() {
		// The prefs mark this acorn's myTag as collected and slowmo as found, and both objects are
		// added with their tags before the first run.
		Run("load Scene_Lava_10", "pref sound off", "pref acorn_lava10_a yes", "pref slowmo_found yes",
			"add acorn_25 Acorn BoxCollider at 0 0 3", "set acorn_25 tag acorn", "set acorn_25 myTag acorn_lava10_a",
			"add ingame_powerup_slowmo BoxCollider at 0 0 5", "set ingame_powerup_slowmo tag powerup", "run 0.1");
		// Forty matches world 3 (Lava, as in the story theory) times 10, plus level 10. The
		// background sizes are written as the ratio 800/480 over 6, with the height at three
		// quarters of the width.
		Assert.Equal(40, InitLevel.level);
		Assert.Equal("Lava", InitLevel.worldText);
		Assert.Equal(800f / 480 / 6, Get<PackedSprite>("Lava_BG").width, 4);
		Assert.Equal(800f / 480 * 3 / 4 / 6, Get<PackedSprite>("Lava_BG").height, 4);
		Assert.Equal("TIME:", Get<SpriteText>("UI_TimeLabel").Text);
		Assert.Equal("START", Get<SpriteText>("PanelManager/PanelStart/UI_ButtonStart/control_text").Text);
		Assert.False(Scenes.Find(Complete + "UI_ButtonNext").active);
		Assert.False(Scenes.Find("acorn_25").active);
		Assert.False(Scenes.Find("ingame_powerup_slowmo").active);
		Assert.Equal(1, Get<UIRadioBtn>("UIToggle_Sound").state);
		Assert.Equal(0f, AudioListener.volume);
		// Until START is pressed, time is stopped and notStarted stays true.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(InitLevel.notStarted);
		Assert.Equal("LightmapFar-0", LightmapSettings.lightmaps[0].lightmapFar.name);
		Assert.Equal("Level_Lava", Get<AudioSource>("Lava_Music").clip.name);
		Assert.True(Get<AudioSource>("Lava_Music").isPlaying);
		Assert.Equal("PanelStart", Get<UIPanelManager>("PanelManager").currentPanel);

		// Without the bundles (no SD card) it says so, starts all the same, and Retry loads it again.
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "nobundles", "save");
		// Two "No Assets found" messages are expected from this one load, and the start panel
		// still comes up.
		string output = Run("load Scene_Forest_01", "run 0.1");
		Assert.Equal(2, Regex.Matches(output, "No Assets found").Count);
		Assert.Equal("PanelStart", Get<UIPanelManager>("PanelManager").currentPanel);
		output = Run("send Level ButtonRetry");
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("Loaded Scene_Forest_01", output);
	}

	[Fact]
	public void StartPauseAndResumeHoldTheUsedPowersTimer() {
		Run("pref PowerSlot1 shield", "load Scene_Forest_03", "run 0.1", "click PanelManager/PanelStart/UI_ButtonStart", "run 0.1");
		Assert.Equal("PanelIngameUI", Get<UIPanelManager>("PanelManager").currentPanel);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(InitLevel.notStarted);
		Assert.False(Scenes.Find("PauseObj").active);
		Assert.False(Scenes.Find("UI_HealthBarFrame3").active);

		// Half a second into the shield's timer, pausing sets timeScale to 0. The timer frame then
		// stays put through a whole second of run, and moves on again after Resume.
		Run("click UI_ButtonPower1", "run 0.5", "click UI_ButtonPause");
		PackedSprite timer = Get<PackedSprite>("ButtonPowerTimer1");
		float frame = timer.frame;
		Assert.True(frame > 0);
		Assert.Equal("Forest 3 Paused . . .", Get<SpriteText>("PauseLabel").Text);
		Assert.True(Scenes.Find("PauseObj").active);
		Assert.Equal(0f, Time.timeScale);
		Run("run 1");
		Assert.Equal(frame, timer.frame);

		Run("click " + Pause + "UI_ButtonResume", "run 0.5");
		Assert.False(Scenes.Find("PauseObj").active);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(timer.frame > frame);
	}

	[Fact]
	public void RetryMainMenuAndEquipShowAHintAndLoadTheirScene() {
		// Retry loads the same scene and picks a hint from PowersClass.hints. The hint label shows
		// it after one step.
		string output = Run("load Scene_Forest_02", "click " + Pause + "UI_ButtonRetry");
		Assert.Contains("Loaded Scene_Forest_02", output);
		Assert.Contains(MainMenu.currentHint, PowersClass.hints);
		Run("run 0.02");
		Assert.Equal(MainMenu.currentHint, Get<SpriteText>("label_main_hint").Text);

		// Both buttons load the main menu, leaving a flag that tells it where to go: level select
		// or equip.
		Assert.Contains("Loaded Scene_00_MainMenu", Run("click PanelManager/PanelLevelFailed/UI_ButtonMainMenu"));
		Assert.True(MainMenu.gotoLevelSelect);
		Assert.Contains("Loaded Scene_00_MainMenu", Run("load Scene_Forest_02", "click " + Complete + "UI_ButtonEquipMenu"));
		Assert.True(MainMenu.gotoEquip);
	}

	[Fact]
	public void CompletionHelpSoundToggleAndTutorialOks() {
		Run("load Scene_Forest_01", "add Tutorial_1 BoxCollider at 0 0 2", "add Tutorial_2 BoxCollider at 0 0 4",
			"click UI_ButtonCompleteHelp");
		Assert.True(Scenes.Find("UI_HelpComplete").active);
		Run("click UI_ButtonCompleteHelp");
		Assert.False(Scenes.Find("UI_HelpComplete").active);

		// The radio state is 1 with the sound off and 0 with it on. Each click saves the "sound"
		// pref and sets the listener volume.
		Run("click UIToggle_Sound");
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		Assert.Equal(1, Get<UIRadioBtn>("UIToggle_Sound").state);
		Assert.Equal(0f, AudioListener.volume);
		Run("click UIToggle_Sound");
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
		Assert.Equal(0, Get<UIRadioBtn>("UIToggle_Sound").state);
		Assert.Equal(1f, AudioListener.volume);

		// Walking, the player reaches Tutorial_1 at z 2 within 3 seconds, and its help stops time.
		// The first OK only moves on to the second help. Time runs again only after the second OK.
		Run("send Level ButtonStart", "run 3");
		Assert.True(Scenes.Find("UI_Help_1_Ingame").active);
		Assert.Equal(0f, Time.timeScale);
		Run("click UI_Help_1_Ingame/UI_Button1OK", "run 3");
		Assert.False(Scenes.Find("UI_Help_1_Ingame").active);
		Assert.True(Scenes.Find("UI_Help_2_Ingame").active);
		Assert.Equal(0f, Time.timeScale);
		Run("click UI_Help_2_Ingame/UI_Button2OK");
		Assert.False(Scenes.Find("UI_Help_2_Ingame").active);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FpsShowsTheFrameRateEachInterval() {
		// The label is still empty at 0.3 seconds and reads 50 at 0.5 seconds, so the first
		// interval ends between the two.
		Run("load Scene_Forest_02", "send Level ButtonStart", "run 0.3");
		Assert.Equal("", Get<SpriteText>("UI_FPS").Text);
		Run("run 0.2");
		Assert.Equal("FPS: 50", Get<SpriteText>("UI_FPS").Text);
	}

	[Fact]
	public void StoryScreensGoThroughTheRangeThenLoadTheLevelOrTheMenu() {
		// menuMusicPos carries the menu music's place, so the intro music is expected to start at
		// 0.5 seconds or later. Ruins 1 is loaded first, so it is the level the story returns to.
		MainMenu.menuMusicPos = 0.5f;
		Run("load Scene_Ruins_01", "pref storystart 3", "pref storyend 5", "load Scene_01_Intro", "run 0.1");
		Assert.Equal(LanguageClass.myStrings["story3"], Get<SpriteText>("label_story3").Text);
		Assert.Equal("I'M READY", Get<SpriteText>("UIButton_Locked/control_text").Text);
		Assert.Equal("UIPanel_Story3", Get<UIPanelManager>("UIPanelManager").currentPanel);
		Assert.False(Scenes.Find("UIButton_Locked").active);
		Assert.False(Scenes.Find("LoadingObjects").active);
		AudioSource music = Get<AudioSource>("Intro");
		Assert.Equal("Home_Screen_Loop-02", music.clip.name);
		Assert.True(music.isPlaying && music.time >= 0.5f);

		// Right, Left, Right, Right moves through panels 3, 4, 3, 4, 5. At storyend, Right is
		// hidden and Locked is shown, and a click on Right loads nothing.
		Run("click UIButton_Right", "click UIButton_Left", "click UIButton_Right", "click UIButton_Right");
		Assert.Equal("UIPanel_Story5", Get<UIPanelManager>("UIPanelManager").currentPanel);
		Assert.True(Scenes.Find("UIButton_Locked").active);
		Assert.False(Scenes.Find("UIButton_Right").active);
		Assert.True(Scenes.Find("UIButton_Left").active);
		Assert.DoesNotContain("Loaded", Run("click UIButton_Right"));
		Assert.Contains("Loaded Scene_Ruins_01", Run("click UIButton_Locked"));

		// After the last story range, 13 to 14, the Locked button reads I'M DONE and returns to
		// the main menu. The splash pref is set to "no".
		Run("load Scene_Lava_10", "pref storystart 13", "pref storyend 14", "load Scene_01_Intro", "click UIButton_Right");
		Assert.Equal("I'M DONE", Get<UIBtnChangePanel>("UIButton_Locked").Text);
		Assert.Contains("Loaded Scene_00_MainMenu", Run("click UIButton_Locked"));
		Assert.Equal("no", PlayerPrefs.GetString("splash"));

		// Without the bundles (no SD card) it says so, and the story goes on without its music.
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "nobundles", "save");
		string output = Run("load Scene_01_Intro", "run 0.1");
		Assert.Contains("No Assets found", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void AdsGoThroughJniAndTheInterstitialWaitsForItsTimer() {
		// Setting interTimer to 1 makes the interstitial due. Of the two Retry clicks, only one
		// shows it, and the timer then reads 121.
		BurstlyBinding.interTimer = 1;
		string level = Run("load Scene_Forest_02", "send Level ButtonStart", "run 1.2",
			"click " + Complete + "UI_ButtonRetry", "click " + Complete + "UI_ButtonRetry");
		Assert.Contains("AndroidJNI: ShowAds()\nAndroidJNI: HideAds()\n", level);
		Assert.Single(Regex.Matches(level, "AndroidJNI: ShowInter\\(\\)"));
		Assert.Equal(121f, BurstlyBinding.interTimer);

		// The story range 2 to 2 has a single panel, so Right goes straight to the level. The
		// second banner is shown and hidden first.
		string intro = Run("pref storystart 2", "pref storyend 2", "load Scene_01_Intro", "click UIButton_Right");
		Assert.Contains("AndroidJNI: ShowAds2()\nAndroidJNI: HideAds2()\nLoaded Scene_Forest_02", intro);
	}

	[Fact]
	public void BillingStopsWhenTheLevelOrTheStoryQuits() {
		Run("load Scene_Forest_02", "run 0.02");
		// Quitting each scene prints the billing stop exactly once.
		Assert.Equal("IABAndroid: billing service stopped\n", Output(Engine.Quit));
		Run("load Scene_01_Intro", "run 0.02");
		Assert.Equal("IABAndroid: billing service stopped\n", Output(Engine.Quit));
	}

	[Fact]
	public void LoggerLogsWithTheTimeInDebugBuilds() {
		Assert.Matches("^UNITY - [0-9]{2}:[0-9]{2}:[0-9]{2} - hello\n$", Output(() => Logger.Log("hello")));
	}

	[Theory]
	[InlineData("Scene_Forest_09", "Scene_Forest_10", 10, 0)]
	[InlineData("Scene_Ruins_03", "Scene_Ruins_04", 4, 1)]
	public void NextLoadsTheFollowingLevel(string from, string to, int level, int world) {
		// Next saves the following level's name, its number and its world index, then loads it.
		// Forest 9 to 10 stays in world 0, and Ruins 3 to 4 in world 1.
		Assert.Contains("Loaded " + to, Run("load " + from, "click " + Complete + "UI_ButtonNext"));
		Assert.Equal(to, MainMenu.selectedLevelText);
		Assert.Equal(level, PlayerPrefs.GetInt("selectedlevel"));
		Assert.Equal(world, PlayerPrefs.GetInt("selectedworld"));
	}

	// A world's 10th level completed: its Next button is the Story button; the game is finished on Lava 10.
	[Theory]
	[InlineData("Scene_Forest_10", "Scene_Ruins_01", 1, 1, 3, 5, "")]
	[InlineData("Scene_Lava_10", "Scene_Lava_10", 3, 10, 10, 14, "yes")]
	public void StoryGoesToTheNextWorldsStories(string from, string next, int world, int level, int start, int end, string finished) {
		// Walking for 5 seconds takes the player through the finish collider at z 3. Next then
		// opens the intro with the next world's story range. After Lava 10 it stays on Lava 10 and
		// sets "Finished" to "yes".
		Assert.Contains("Loaded Scene_01_Intro", Run("load " + from, "add FinishCollider BoxCollider at 0 0 3", "send Level ButtonStart", "run 5",
			"click " + Complete + "UI_ButtonNext"));
		Assert.Equal(finished, PlayerPrefs.GetString("Finished"));
		Assert.Equal(next, MainMenu.selectedLevelText);
		Assert.Equal(world, PlayerPrefs.GetInt("selectedworld"));
		Assert.Equal(level, PlayerPrefs.GetInt("selectedlevel"));
		Assert.Equal(start, PlayerPrefs.GetInt("storystart"));
		Assert.Equal(end, PlayerPrefs.GetInt("storyend"));
	}

	[Fact]
	public void FrenchPauseLabelAndTime() {
		// The main menu is loaded once so the French pref takes effect before the level. The pause
		// label and the time label then use the French words.
		Run("pref language french", "load Scene_00_MainMenu", "run 0.02", "load Scene_Ruins_02", "send Level ButtonPause", "run 0.02");
		Assert.Equal("Ruines 2 Pause . . .", Get<SpriteText>("PauseLabel").Text);
		Assert.Equal("TEMPS: 0.0", Get<SpriteText>("UI_Time").Text);
	}
}
