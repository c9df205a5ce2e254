// The host's scenes. The engine's scene files are not in the source, so each scene the game loads is
// built here: the objects its scripts look up, with the components they ask for. A level's path,
// dangers, acorns, powerups and finish line are the user's input (the add command).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Make and Find also serve the host's commands: add, prefab, set, send, click, drop and show all
/// reach objects through them.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The order gives MainMenu.selectedWorld in Commands.Load (Forest 0 to Lava 3). Each name also
	/// picks a level's Init class and its music and background objects.
	/// </summary>
	public static readonly string[] worlds = { "Forest", "Ruins", "Snow", "Lava" };
	/// <summary>
	/// These are objects set aside by the prefab command, keyed by name and kept out of
	/// Engine.roots. Find searches them after the scene's objects.
	/// </summary>
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	private static readonly string[] powers = { "shield", "slowmo", "airwalk", "mini", "shockwave", "speed", "health" };
	private static readonly string[] levelTexts = {
		"UI_TimeLabel", "UI_Time", "LabelEquip", "LabelStory", "LevelCompleteBadges", "LevelCompleteLabel",
		"LevelCompleteScoreLabel", "LevelCompleteAcornsLabel", "LevelFantastic", "LevelSpeedy", "LevelPrecision",
		"LevelSurvived", "LevelFailedLabel1", "label_hint", "label_main_hint", "label_loading", "label_ready",
		"DamageText", "DamageText-DropShadow", "InfoText", "InfoText-DropShadow", "UI_Help1Label", "UI_Help2Label",
		"UI_Help3Label", "UI_Help3_2Label", "UI_Help4Label", "PanelManager/PanelIngameUI/PauseObj/PauseLabel" };
	// Each calls InitLevel's method of its name without "UI_".
	private static readonly string[] levelButtons = {
		"PanelManager/PanelIngameUI/PauseObj/UI_ButtonMainMenu", "PanelManager/PanelIngameUI/PauseObj/UI_ButtonResume",
		"PanelManager/PanelIngameUI/PauseObj/UI_ButtonRetry", "PanelManager/PanelLevelComplete/UI_ButtonEquipMenu",
		"PanelManager/PanelLevelComplete/UI_ButtonNext", "PanelManager/PanelLevelComplete/UI_ButtonRetry",
		"PanelManager/PanelLevelFailed/UI_ButtonMainMenu", "PanelManager/PanelLevelFailed/UI_ButtonRetry",
		"PanelManager/PanelStart/UI_ButtonStart", "PanelManager/PanelIngameUI/UI_ButtonPause",
		"PanelManager/PanelLevelComplete/UI_ButtonCompleteHelp" };
	private static readonly string[] levelObjects = {
		"UI_HealthBarFrame", "UI_HealthBarFrame_small", "UI_HealthBarFrame1", "UI_HealthBarFrame2", "UI_HealthBarFrame3",
		"levelicon_powerup_grey", "levelicon_powerup", "levelicon_check", "levelicon_heart", "levelicon_star",
		"levelicon_time", "LevelArrow", "LevelArrow2" };

	/// <summary>
	/// Program sets this as Engine.levelLoader, so each Application.LoadLevel builds the named
	/// scene here. An unknown name logs and builds nothing.
	/// </summary>
	public static void Build(string scene) {
		if (scene == "Scene_00_MainMenu") MainMenuScene();
		else if (scene == "Scene_01_Intro") IntroScene();
		else if (Regex.IsMatch(scene, "^Scene_(Forest|Ruins|Snow|Lava)_[0-9][0-9]$")) LevelScene(scene);
		else {
			Debug.Log("No scene named " + scene);
			return;
		}
		Debug.Log("Loaded " + scene);
	}

	public static void MainMenuScene() {
		Make("Classes", typeof(LanguageClass), typeof(LevelsClass), typeof(PlayerClass), typeof(PowersClass));
		Make("MainMenu", typeof(MainMenu));
		for (int i = 1; i <= 3; i++) Make("PowerSlot" + i, typeof(DropTarget));
		Make("PowerSlot2Container", typeof(DropTarget));
		Make("PowerSlot3Container", typeof(DropTarget));
		Make("CreditsLabel", typeof(SpriteText));
		Make("SlotPriceLabel", typeof(SpriteText));
		Make("EquipBuy");
		foreach (string power in powers) Make("button_" + power, typeof(UIButton), typeof(SkillsButton));
		Make("button_slot", typeof(UIButton), typeof(SkillsButton));
	}

	public static void IntroScene() {
		Make("UIPanelManager", typeof(UIPanelManager));
		Make("UIButton_Locked", typeof(UIBtnChangePanel));
		Make("UIButton_Locked/control_text", typeof(SpriteText));
		Make("LoadingObjects");
		Make("label_story_loading", typeof(SpriteText));
		for (int i = 1; i <= 14; i++) Make("Story" + i, typeof(PackedSprite));
		for (int i = 1; i <= 13; i++) Make("label_story" + i, typeof(SpriteText));
		MonoBehaviour intro = (MonoBehaviour)Make("Intro", typeof(Intro), typeof(AudioSource)).GetComponent(typeof(Intro));
		Wire(Make("UIButton_Right", typeof(UIButton)), intro, "Right");
		Wire(Make("UIButton_Left", typeof(UIButton)), intro, "Left");
		// Find is used so the object is reached whether active or not. Its UIBtnChangePanel is a
		// UIButton, so Wire accepts it and the locked button calls Right.
		Wire(Find("UIButton_Locked"), intro, "Right");
	}

	public static void LevelScene(string scene) {
		// This is the first world the scene name contains, e.g. Snow for Scene_Snow_03. Its class
		// is then looked up as InitSnow and added to Level beside InitLevel.
		string world = Array.Find(worlds, w => scene.Contains(w));
		Type worldInit = Type.GetType("Init" + world);
		GameObject level = Make("Level", typeof(InitLevel), worldInit, typeof(AudioSource), typeof(MessageManager));
		MonoBehaviour init = (MonoBehaviour)level.GetComponent(typeof(InitLevel));
		// The world component's ambientClips field gets two blank clips, ambient_1 and ambient_2.
		worldInit.GetField("ambientClips").SetValue(level.GetComponent(worldInit), new AudioClip[] { new AudioClip("ambient_1"), new AudioClip("ambient_2") });
		// This is made before the paths that start with PanelManager, so Make finds it as their
		// parent. Made later, there would be a bare PanelManager without UIPanelManager as well as
		// this one.
		Make("PanelManager", typeof(UIPanelManager));
		foreach (string path in levelTexts) Make(path, typeof(SpriteText));
		for (int i = 0; i < 5; i++) {
			// i from 0 to 4 gives LevelCompleteLabel10 to LevelCompleteLabel14 and LabelNew0 to
			// LabelNew4.
			Make("LevelCompleteLabel1" + i, typeof(SpriteText));
			Make("LabelNew" + i, typeof(SpriteText));
		}
		foreach (string path in levelButtons) {
			// Adding 4 skips the "/UI_" before the last part: ".../UI_ButtonRetry" is wired to
			// ButtonRetry, shared by the pause, complete and failed screens.
			Wire(Make(path, typeof(UIButton)), init, path.Substring(path.LastIndexOf('/') + 4));
			Make(path + "/control_text", typeof(SpriteText));
		}
		for (int i = 1; i <= 6; i++) Make("UI_HelpComplete/UI_HelpLabel" + i, typeof(SpriteText));
		for (int i = 1; i <= 4; i++) {
			// For i = 2 this is UI_Help_2_Ingame/UI_Button2OK, wired to ButtonHelp_2_OK.
			string path = "UI_Help_" + i + "_Ingame/UI_Button" + i + "OK";
			Wire(Make(path, typeof(UIButton)), init, "ButtonHelp_" + i + "_OK");
			Make(path + "/control_text", typeof(SpriteText));
		}
		foreach (string name in levelObjects) Make(name);
		Make("UI_Camera", typeof(Camera));
		Make("UI_FPS", typeof(SpriteText), typeof(FPS));
		Make("UI_HealthBar", typeof(UIProgressBar));
		// UIRadioBtn derives from UIButton, so Wire accepts it.
		Wire(Make("UIToggle_Sound", typeof(UIRadioBtn)), init, "ToggleSound");
		foreach (string power in powers) Make("tempbutton_" + power, typeof(UIButton));
		for (int i = 1; i <= 3; i++) {
			Make("UI_ButtonPower" + i, typeof(UIButton));
			// Stacked at the screen's right edge, the first lowest.
			Make("ButtonPowerTimer" + i, typeof(PackedSprite)).transform.position = new Vector3(350, -250 + 50 * i, 0);
		}
		foreach (string w in worlds) {
			Make(w + "_Music", typeof(AudioSource));
			Make(w + "_BG", typeof(PackedSprite));
		}
		Make("Player", typeof(CharController), typeof(PlayerCollider), typeof(Animation), typeof(AudioSource), typeof(BoxCollider), typeof(AudioReverbFilter));
		Make("Player/hip_skin_null", typeof(DangerCollider), typeof(AudioSource), typeof(Renderer), typeof(BoxCollider));
		Make("Player/powerup_shield", typeof(PowerupShield), typeof(Animation), typeof(AudioSource));
		Make("Player/powerup_shockwave", typeof(PowerupShockwave), typeof(Animation), typeof(AudioSource));
		// These four powerups get no script, only Animation and AudioSource.
		foreach (string power in new string[] { "slowmo", "airwalk", "speed", "health" }) Make("Player/powerup_" + power, typeof(Animation), typeof(AudioSource));
		Make("Player_Breath", typeof(EllipsoidParticleEmitter));
		GameObject mainCamera = Make("Main Camera", typeof(Camera), typeof(CameraFollow), typeof(AudioSource));
		// The MainCamera tag lets a tag lookup such as GameObject.FindWithTag find it.
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(-11, 9, 11);
		MessageManager messages = (MessageManager)level.GetComponent(typeof(MessageManager));
		// DamageText and InfoText were made with levelTexts above, so Find returns them. Moved
		// before that loop, the GetComponent call would run on null.
		messages.displays = new MessageDisplay[] { Display("PlayerDamage", "DamageText"), Display("PlayerHealth", "InfoText") };
		LightmapSettings.lightmaps = new LightmapData[1];
	}

	private static MessageDisplay Display(string name, string textObject) {
		MessageDisplay display = new MessageDisplay();
		display.thisDisplay = name;
		display.messageDisplay = (SpriteText)Find(textObject).GetComponent(typeof(SpriteText));
		display.fadeDelay = 1;
		display.fadeSpeed = 1;
		return display;
	}

	/// <summary>
	/// Once wired, UIButton.Click sends method to script, but only while the button's object is
	/// active.
	/// </summary>
	private static void Wire(GameObject button, MonoBehaviour script, string method) {
		UIButton b = (UIButton)button.GetComponent(typeof(UIButton));
		b.scriptWithMethodToInvoke = script;
		b.methodToInvoke = method;
	}

	// A new object at the path (under the objects named before its last '/', made if missing),
	// with the components named.
	public static GameObject Make(string path, params Type[] types) {
		// Example: "A/B/C" makes C under the object found at "A/B", or under a fresh
		// component-less A/B (and A) when none exists. Each call makes a new object even if the
		// path exists. "/X" gives slash 0 and so a root named X.
		int slash = path.LastIndexOf('/');
		GameObject go = new GameObject(path.Substring(slash + 1));
		if (slash > 0) go.transform.parent = (Find(path.Substring(0, slash)) ?? Make(path.Substring(0, slash))).transform;
		foreach (Type type in types) go.AddComponent(type);
		return go;
	}

	// The object at the path (its first name found anywhere in the scene, or a prefab), active or not.
	public static GameObject Find(string path) {
		// Scene objects come before prefabs, so a scene object hides a prefab of the same name.
		// The first object whose name matches and under which the rest of the path resolves wins,
		// so "A/B" passes over an A without a child B.
		List<GameObject> all = Engine.Objects();
		all.AddRange(prefabs.Values);
		string[] parts = path.Split('/');
		foreach (GameObject go in all) {
			if (go.name != parts[0]) continue;
			Transform found = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
			if (found != null) return found.gameObject;
		}
		return null;
	}
}
