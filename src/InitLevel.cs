/*
 * Sets up a level scene and runs its in-game menus. Awake works out the level number and world
 * from MainMenu.selectedLevelText, caches scene objects in static fields, hides acorns and
 * powerups already marked in PlayerPrefs, applies the saved sound setting, freezes time and starts
 * LoadResources. That coroutine swaps in the level's lightmap and world music from asset bundles
 * on disk, then brings in the start panel. ButtonStart unfreezes play through ButtonResume. The
 * other handlers pause, toggle sound or help, or pick the next scene, and each scene change first
 * shows the loading panel through LoadingHints.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InitLevel : MonoBehaviour
{
	private GameObject hitPrefab;

	private GameObject bulletPrefab;

	private SpriteText timeLabel;

	private GameObject nextButton;

	private GameObject powerupObj;

	private EZScreenPlacement alignRight;

	private EZScreenPlacement alignLeft;

	private PackedSprite myBackground;

	/// <summary>
	/// Holds the latest asset bundle request. The retry, next and main-menu handlers unload its
	/// bundle with Unload(true) before leaving the scene. Static fields outlive a scene load, so
	/// Awake reassigns these references and resets the flags each time a level starts.
	/// </summary>
	[NonSerialized]
	public static WWW www;

	[NonSerialized]
	public static LightmapData[] lightmaparray;

	[NonSerialized]
	public static GameObject lvlObject;

	[NonSerialized]
	public static Texture2D lmObject;

	[NonSerialized]
	public static GameObject pauseObj;

	[NonSerialized]
	public static SpriteText hintLabel;

	[NonSerialized]
	public static SpriteText mainHintLabel;

	[NonSerialized]
	public static UIRadioBtn toggleSoundObj;

	[NonSerialized]
	public static GameObject helpComplete;

	[NonSerialized]
	public static UIPanelManager pnlMgr;

	[NonSerialized]
	public static GameObject[] acorns;

	[NonSerialized]
	public static GameObject[] dangers;

	[NonSerialized]
	public static Vector3[] dangerPositions;

	[NonSerialized]
	public static ObjectProperties[] dangersDisabled;

	/// <summary>
	/// Combined level index: the scene name's last digit, with 0 read as 10, plus 10, 20 or 30 for
	/// Ruins, Snow or Lava. Forest is 1–10 and Lava is 31–40. LoadResources uses it to name the
	/// lightmap bundle.
	/// </summary>
	[NonSerialized]
	public static int level;

	[NonSerialized]
	public static GameObject shieldPrefab;

	[NonSerialized]
	public static GameObject wingsPrefab;

	[NonSerialized]
	public static GameObject shockwavePrefab;

	[NonSerialized]
	public static GameObject healthPrefab;

	[NonSerialized]
	public static GameObject slowmoPrefab;

	[NonSerialized]
	public static GameObject speedPrefab;

	[NonSerialized]
	public static GameObject healthbar;

	[NonSerialized]
	public static GameObject healthbarSmall;

	[NonSerialized]
	public static bool helpActive;

	[NonSerialized]
	public static bool paused;

	/// <summary>
	/// Stays true from Awake until ButtonStart, so OnApplicationFocus does not pause a level that
	/// has not begun.
	/// </summary>
	[NonSerialized]
	public static bool notStarted;

	[NonSerialized]
	public static string worldText;

	[NonSerialized]
	public static float cachedTimeScale;

	private SpriteText textTime;

	private SpriteText textPause;

	private SpriteText textMenu1;

	private SpriteText textResume1;

	private SpriteText textRetry1;

	private SpriteText textMenu2;

	private SpriteText textNext2;

	private SpriteText textRetry2;

	private SpriteText textIGEquip;

	private SpriteText textIGStory;

	private SpriteText textBadges;

	private SpriteText textLvlComplete;

	private SpriteText textFantastic;

	private SpriteText textSpeedy;

	private SpriteText textPrecision;

	private SpriteText textSurvived;

	private SpriteText textHelpCompl1;

	private SpriteText textHelpCompl2;

	private SpriteText textHelpCompl3;

	private SpriteText textHelpCompl4;

	private SpriteText textHelpCompl5;

	private SpriteText textHelpCompl6;

	private SpriteText textMenu3;

	private SpriteText textRetry3;

	private SpriteText textLoading2;

	private SpriteText textReady;

	private SpriteText textStart;

	/// <summary>
	/// Prefix for the running clock, chosen by language in Awake.
	/// </summary>
	private string timeText;

	public virtual void Awake()
	{
		// Sound stays muted until the saved setting is read further down.
		AudioListener.volume = 0f;
		Screen.sleepTimeout = 60;
		// Example: "Scene_Snow_07" ends in '7', giving 7, and the Snow branch adds 20 for 27.
		// "Scene_Ruins_10" ends in '0', which becomes 10 and then 20.
		level = int.Parse(MainMenu.selectedLevelText.Substring(MainMenu.selectedLevelText.Length - 1));
		if (level == 0)
		{
			level = 10;
		}
		if (MainMenu.selectedLevelText.IndexOf("Ruins") != -1)
		{
			level += 10;
			worldText = "Ruins";
			myBackground = (GameObject.Find("Ruins_BG").GetComponent("PackedSprite") as PackedSprite);
		}
		else if (MainMenu.selectedLevelText.IndexOf("Snow") != -1)
		{
			level += 20;
			worldText = "Snow";
			myBackground = (GameObject.Find("Snow_BG").GetComponent("PackedSprite") as PackedSprite);
		}
		else if (MainMenu.selectedLevelText.IndexOf("Lava") != -1)
		{
			level += 30;
			worldText = "Lava";
			myBackground = (GameObject.Find("Lava_BG").GetComponent("PackedSprite") as PackedSprite);
		}
		else
		{
			worldText = "Forest";
			myBackground = (GameObject.Find("Forest_BG").GetComponent("PackedSprite") as PackedSprite);
		}
		// The height is three quarters of the width, so a screenAR of 6 gives a width of 1 and a
		// height of 0.75.
		myBackground.width = MainMenu.screenAR / 6f;
		myBackground.height = MainMenu.screenAR * 3f / 4f / 6f;
		// The labels must be looked up before SetIngameTextObjects writes translated strings into
		// them.
		GetIngameTextObjects();
		SetIngameTextObjects();
		// GameObject.Find only returns active objects. The powerup prefabs and the help panel are
		// therefore cached here before they are deactivated, and later code goes through these
		// fields.
		hintLabel = (GameObject.Find("label_hint").GetComponent("SpriteText") as SpriteText);
		mainHintLabel = (GameObject.Find("label_main_hint").GetComponent("SpriteText") as SpriteText);
		nextButton = GameObject.Find("UI_ButtonNext");
		pauseObj = GameObject.Find("PauseObj");
		// The last Lava scene has no following level, so its Next button is hidden.
		if (MainMenu.selectedLevelText == "Scene_Lava_10")
		{
			nextButton.active = false;
		}
		shieldPrefab = GameObject.Find("powerup_shield");
		shieldPrefab.SetActiveRecursively(false);
		shockwavePrefab = GameObject.Find("powerup_shockwave");
		shockwavePrefab.SetActiveRecursively(false);
		slowmoPrefab = GameObject.Find("powerup_slowmo");
		slowmoPrefab.SetActiveRecursively(false);
		wingsPrefab = GameObject.Find("powerup_airwalk");
		wingsPrefab.SetActiveRecursively(false);
		speedPrefab = GameObject.Find("powerup_speed");
		healthPrefab = GameObject.Find("powerup_health");
		healthPrefab.SetActiveRecursively(false);
		timeLabel = (GameObject.Find("UI_Time").GetComponent("SpriteText") as SpriteText);
		pnlMgr = (GameObject.Find("PanelManager").GetComponent("UIPanelManager") as UIPanelManager);
		powerupObj = GameObject.FindWithTag("powerup");
		healthbar = GameObject.Find("UI_HealthBarFrame");
		healthbarSmall = GameObject.Find("UI_HealthBarFrame_small");
		helpComplete = GameObject.Find("UI_HelpComplete");
		helpComplete.SetActiveRecursively(false);
		toggleSoundObj = (GameObject.Find("UIToggle_Sound").GetComponent("UIRadioBtn") as UIRadioBtn);
		// Each danger's start position and root ObjectProperties are stored at the same index as
		// the danger, so entry i of all three arrays describes one object.
		dangers = GameObject.FindGameObjectsWithTag("danger");
		acorns = GameObject.FindGameObjectsWithTag("acorn");
		dangerPositions = new Vector3[dangers.Length];
		dangersDisabled = new ObjectProperties[dangers.Length];
		for (int i = 0; i < dangers.Length; i++)
		{
			dangerPositions[i] = dangers[i].transform.position;
			dangersDisabled[i] = (dangers[i].transform.root.GetComponent("ObjectProperties") as ObjectProperties);
		}
		for (int i = 0; i < acorns.Length; i++)
		{
			Acorn acorn = (acorns[i].GetComponent("Acorn") as Acorn);
			// An acorn is hidden when the PlayerPrefs string under its myTag is "yes". A missing
			// key returns an empty string and leaves the acorn active.
			if (PlayerPrefs.GetString(acorn.myTag) == "yes")
			{
				acorns[i].SetActiveRecursively(false);
			}
		}
		// FindWithTag returns at most one object, so only that powerup is checked. It is hidden
		// when its name contains a type word and that type's "_found" key is "yes".
		if (powerupObj != null)
		{
			if (powerupObj.name.IndexOf("slowmo") != -1 && PlayerPrefs.GetString("slowmo_found") == "yes")
			{
				powerupObj.SetActiveRecursively(false);
			}
			if (powerupObj.name.IndexOf("speed") != -1 && PlayerPrefs.GetString("speed_found") == "yes")
			{
				powerupObj.SetActiveRecursively(false);
			}
			if (powerupObj.name.IndexOf("mini") != -1 && PlayerPrefs.GetString("mini_found") == "yes")
			{
				powerupObj.SetActiveRecursively(false);
			}
			if (powerupObj.name.IndexOf("shockwave") != -1 && PlayerPrefs.GetString("shockwave_found") == "yes")
			{
				powerupObj.SetActiveRecursively(false);
			}
			if (powerupObj.name.IndexOf("airwalk") != -1 && PlayerPrefs.GetString("airwalk_found") == "yes")
			{
				powerupObj.SetActiveRecursively(false);
			}
			if (powerupObj.name.IndexOf("health") != -1 && PlayerPrefs.GetString("health_found") == "yes")
			{
				powerupObj.SetActiveRecursively(false);
			}
		}
		// Any stored value other than "on", including no value, starts the level muted. Radio
		// state 0 means on and 1 means off, matching ToggleSound.
		if (PlayerPrefs.GetString("sound") == "on")
		{
			toggleSoundObj.SetState(0);
			AudioListener.volume = 1f;
		}
		else
		{
			toggleSoundObj.SetState(1);
			AudioListener.volume = 0f;
		}
		// LoadingHints stored this hint before the previous scene change, so the text shown while
		// loading carries over to this scene.
		if (MainMenu.currentHint != null)
		{
			mainHintLabel.Text = MainMenu.currentHint;
		}
		helpActive = false;
		paused = false;
		notStarted = true;
		if (MainMenu.showGamestartAd)
		{
			BurstlyBinding.ShowAds();
		}
		else
		{
			BurstlyBinding.HideAds();
		}
		if (MainMenu.currLang == "french")
		{
			timeText = "TEMPS: ";
		}
		else
		{
			timeText = "TIME: ";
		}
		// The level stays frozen until ButtonStart calls ButtonResume. The coroutine still runs,
		// because waiting on a WWW download does not depend on timeScale.
		Time.timeScale = 0f;
		StartCoroutine(LoadResources());
	}

	public virtual IEnumerator LoadResources()
	{
		// The bundle is read from an "assetbundles" folder next to the persistent data path, for
		// example Lightmap_27.unity3d for level 27.
		www = new WWW("file:///" + Application.persistentDataPath + "/../assetbundles/Lightmap_" + level + ".unity3d");
		yield return www;
		if (www.assetBundle == null)
		{
			Debug.Log("No Assets found, make sure SD card is inserted and mounted properly.");
		}
		// If the bundle did not load, the null-conditional leaves lmObject null instead of
		// throwing.
		lmObject = (www.assetBundle?.Load("LightmapFar-0") as Texture2D);
		lightmaparray = LightmapSettings.lightmaps;
		LightmapData lightmapData = new LightmapData();
		// Every lightmap slot of the scene gets the loaded texture as its far lightmap.
		for (int i = 0; i < lightmaparray.Length; i++)
		{
			lightmapData.lightmapFar = lmObject;
			lightmaparray[i] = lightmapData;
		}
		LightmapSettings.lightmaps = lightmaparray;
		// Unload(false) releases the bundle but keeps the texture already loaded from it.
		www.assetBundle?.Unload(false);
		// When focus returns to a paused game, paused is true, so music is not reloaded and the
		// start panel is not brought back.
		if (!paused)
		{
			www = new WWW("file:///" + Application.persistentDataPath + "/../assetbundles/M_" + worldText + ".unity3d");
			yield return www;
			if (www.assetBundle == null)
			{
				Debug.Log("No Assets found, make sure SD card is inserted and mounted properly.");
			}
			// The world name picks both the bundle and the clip, for example M_Snow.unity3d
			// holding Level_Snow.
			CharController.worldMusic.audio.clip = (AudioClip)www.assetBundle?.Load("Level_" + worldText);
			CharController.worldMusic.audio.Play();
		}
		www.assetBundle?.Unload(false);
		// The start panel only appears if play has not already moved on to pause, death or the end
		// of the level.
		if (!paused && !CharController.dead && !CharController.endFinished)
		{
			pnlMgr.BringIn("PanelStart");
		}
	}

	public virtual void Update()
	{
		// Shows one decimal, for example "TIME: 12.3".
		timeLabel.Text = timeText + Time.timeSinceLevelLoad.ToString("f1");
	}

	public virtual void ButtonPause()
	{
		// Whether an ad shows or hides on pause depends on a MainMenu flag.
		if (MainMenu.showPauseAd)
		{
			BurstlyBinding.ShowAds();
		}
		else
		{
			BurstlyBinding.HideAds();
		}
		pauseObj.SetActiveRecursively(true);
		if (MainMenu.currLang == "french")
		{
			CharController.levelPausedLabel.Text = CharController.worldString + CharController.lvlNum + " Pause . . .";
		}
		else
		{
			CharController.levelPausedLabel.Text = CharController.worldString + CharController.lvlNum + " Paused . . .";
		}
		Time.timeScale = 0f;
		paused = true;
		// A power timer animation is paused only when it is running and its power button prefab
		// exists.
		if (CharController.btnPowerTimer1Obj.IsAnimating() && CharController.btnPower1Prefab != null)
		{
			CharController.btnPowerTimer1Obj.PauseAnim();
		}
		if (CharController.btnPowerTimer2Obj.IsAnimating() && CharController.btnPower2Prefab != null)
		{
			CharController.btnPowerTimer2Obj.PauseAnim();
		}
		if (CharController.btnPowerTimer3Obj.IsAnimating() && CharController.btnPower3Prefab != null)
		{
			CharController.btnPowerTimer3Obj.PauseAnim();
		}
	}

	public virtual void ButtonResume()
	{
		BurstlyBinding.HideAds();
		Time.timeScale = 1f;
		pauseObj.SetActiveRecursively(false);
		paused = false;
		// All three timers are unpaused unconditionally. Timer objects for powers not yet used are
		// then deactivated.
		CharController.btnPowerTimer1Obj.UnpauseAnim();
		CharController.btnPowerTimer2Obj.UnpauseAnim();
		CharController.btnPowerTimer3Obj.UnpauseAnim();
		// Any in-game help popup left open is closed when play resumes.
		if (PlayerCollider.helpIngame[0] != null)
		{
			PlayerCollider.helpIngame[0].SetActiveRecursively(false);
		}
		if (PlayerCollider.helpIngame[1] != null)
		{
			PlayerCollider.helpIngame[1].SetActiveRecursively(false);
		}
		if (!CharController.power1Used && CharController.btnPower1Prefab != null)
		{
			CharController.btnPowerTimer1Obj.gameObject.active = false;
		}
		if (!CharController.power2Used && CharController.btnPower2Prefab != null)
		{
			CharController.btnPowerTimer2Obj.gameObject.active = false;
		}
		if (!CharController.power3Used && CharController.btnPower3Prefab != null)
		{
			CharController.btnPowerTimer3Obj.gameObject.active = false;
		}
	}

	public virtual void ButtonRetry()
	{
		ShowInterstitial();
		LoadingHints();
		// Unload(true) also destroys the assets taken from the bundle before the same scene is
		// reloaded.
		www.assetBundle?.Unload(true);
		Application.LoadLevel(MainMenu.selectedLevelText);
	}

	public virtual void ButtonStory()
	{
		LoadingHints();
		// Each world's tenth level leads to the first scene of the next world and sets the story
		// range shown in the intro scene. Example: Ruins_10 leads to Snow_01 with a range of 6–7.
		if (MainMenu.selectedLevelText == "Scene_Forest_10")
		{
			MainMenu.selectedWorld = 1;
			MainMenu.selectedLevel = 1;
			MainMenu.selectedLevelText = "Scene_Ruins_01";
			PlayerPrefs.SetInt("storystart", 3);
			PlayerPrefs.SetInt("storyend", 5);
		}
		else if (MainMenu.selectedLevelText == "Scene_Ruins_10")
		{
			MainMenu.selectedWorld = 2;
			MainMenu.selectedLevel = 1;
			MainMenu.selectedLevelText = "Scene_Snow_01";
			PlayerPrefs.SetInt("storystart", 6);
			PlayerPrefs.SetInt("storyend", 7);
		}
		else if (MainMenu.selectedLevelText == "Scene_Snow_10")
		{
			MainMenu.selectedWorld = 3;
			MainMenu.selectedLevel = 1;
			MainMenu.selectedLevelText = "Scene_Lava_01";
			PlayerPrefs.SetInt("storystart", 8);
			PlayerPrefs.SetInt("storyend", 9);
		}
		else if (MainMenu.selectedLevelText == "Scene_Lava_10")
		{
			// The final Lava level keeps itself selected and gets the closing story range of
			// 10–14.
			MainMenu.selectedLevelText = "Scene_Lava_10";
			MainMenu.selectedWorld = 3;
			MainMenu.selectedLevel = 10;
			PlayerPrefs.SetInt("storystart", 10);
			PlayerPrefs.SetInt("storyend", 14);
		}
		// Scenes that match no branch still save the current selection and load the intro with
		// whatever story range was stored before.
		PlayerPrefs.SetInt("selectedlevel", MainMenu.selectedLevel);
		PlayerPrefs.SetInt("selectedworld", MainMenu.selectedWorld);
		Application.LoadLevel("Scene_01_Intro");
	}

	public virtual void ButtonNext()
	{
		ShowInterstitial();
		LoadingHints();
		www.assetBundle?.Unload(true);
		// Example: Scene_Forest_03 with selectedLevel 3 becomes 4, which builds "04" and
		// Scene_Forest_04.
		MainMenu.selectedLevel++;
		if (MainMenu.selectedLevelText == "Scene_Forest_09")
		{
			MainMenu.selectedLevelText = "Scene_Forest_10";
		}
		else if (MainMenu.selectedLevelText == "Scene_Ruins_09")
		{
			MainMenu.selectedLevelText = "Scene_Ruins_10";
		}
		else if (MainMenu.selectedLevelText == "Scene_Snow_09")
		{
			MainMenu.selectedLevelText = "Scene_Snow_10";
		}
		else if (MainMenu.selectedLevelText == "Scene_Lava_09")
		{
			MainMenu.selectedLevelText = "Scene_Lava_10";
		}
		// Names ending in _10 are skipped here, so the explicit 09-to-10 mapping above is not
		// overwritten with "010".
		if (MainMenu.selectedLevelText.IndexOf("10") == -1)
		{
			string levelNumber = "0" + MainMenu.selectedLevel;
			if (MainMenu.selectedLevelText.IndexOf("Forest") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Forest_" + levelNumber;
			}
			if (MainMenu.selectedLevelText.IndexOf("Ruins") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Ruins_" + levelNumber;
			}
			if (MainMenu.selectedLevelText.IndexOf("Snow") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Snow_" + levelNumber;
			}
			if (MainMenu.selectedLevelText.IndexOf("Lava") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Lava_" + levelNumber;
			}
		}
		PlayerPrefs.SetInt("selectedlevel", MainMenu.selectedLevel);
		PlayerPrefs.SetInt("selectedworld", MainMenu.selectedWorld);
		Application.LoadLevel(MainMenu.selectedLevelText);
	}

	public virtual void ButtonMainMenu()
	{
		LoadingHints();
		www.assetBundle?.Unload(true);
		// This flag makes the main menu open on level selection.
		MainMenu.gotoLevelSelect = true;
		Application.LoadLevel("Scene_00_MainMenu");
	}

	public virtual void ButtonEquipMenu()
	{
		LoadingHints();
		// This flag makes the main menu open on the equipment screen. The lightmap bundle is not
		// unloaded on this path.
		MainMenu.gotoEquip = true;
		Application.LoadLevel("Scene_00_MainMenu");
	}

	public virtual void ButtonCompleteHelp()
	{
		// Each press flips the help panel, and helpActive records which state is showing.
		if (helpActive)
		{
			helpComplete.SetActiveRecursively(false);
			helpActive = false;
		}
		else
		{
			helpComplete.SetActiveRecursively(true);
			helpActive = true;
		}
	}

	public virtual void ToggleSound()
	{
		// The sound setting flips and is saved, so the next Awake starts the level with the same
		// state.
		if (PlayerPrefs.GetString("sound") == "on")
		{
			toggleSoundObj.SetState(1);
			AudioListener.volume = 0f;
			PlayerPrefs.SetString("sound", "off");
		}
		else
		{
			toggleSoundObj.SetState(0);
			AudioListener.volume = 1f;
			PlayerPrefs.SetString("sound", "on");
		}
	}

	public virtual void ButtonStart()
	{
		// This is the point where play begins. ButtonResume sets timeScale to 1, and notStarted
		// cleared lets focus loss pause the game from now on.
		notStarted = false;
		pnlMgr.BringIn("PanelIngameUI");
		ButtonResume();
		DangerCollider.CheckHealthbar();
	}

	public virtual void LoadingHints()
	{
		if (MainMenu.showHintsAd)
		{
			BurstlyBinding.ShowAds();
		}
		else
		{
			BurstlyBinding.HideAds();
		}
		pnlMgr.BringIn("PanelLoading");
		// Random.Range with int arguments excludes the maximum, so the index covers the whole
		// hints array.
		int hint = UnityEngine.Random.Range(0, PowersClass.hints.Length);
		hintLabel.Text = PowersClass.hints[hint];
		MainMenu.currentHint = hintLabel.Text;
	}

	public virtual void ButtonHelp_1_OK()
	{
		// Dismissing a help popup restarts time only when the pause menu is not open, so a paused
		// game stays frozen.
		if (!paused)
		{
			Time.timeScale = 1f;
		}
		PlayerCollider.helpIngame[0].SetActiveRecursively(false);
	}

	public virtual void ButtonHelp_2_OK()
	{
		if (!paused)
		{
			Time.timeScale = 1f;
		}
		PlayerCollider.helpIngame[1].SetActiveRecursively(false);
	}

	public virtual void ButtonHelp_3_OK()
	{
		if (!paused)
		{
			Time.timeScale = 1f;
		}
		PlayerCollider.helpIngame[0].SetActiveRecursively(false);
	}

	public virtual void ButtonHelp_4_OK()
	{
		if (!paused)
		{
			Time.timeScale = 1f;
		}
		PlayerCollider.helpIngame[0].SetActiveRecursively(false);
	}

	public virtual void OnApplicationFocus(bool focus)
	{
		// Regaining focus reruns LoadResources. Losing focus pauses the game only while a level is
		// actually in play.
		if (focus)
		{
			StartCoroutine(LoadResources());
		}
		else if (!CharController.dead && !CharController.endFinished && !notStarted)
		{
			ButtonPause();
		}
	}

	public virtual void OnApplicationQuit()
	{
		// Stops the billing service when the app exits.
		IABAndroid.stopBillingService();
	}

	public virtual void ShowInterstitial()
	{
		// Interstitials are gated by the flag and by real time since startup passing the ad timer.
		// That clock ignores timeScale, so it keeps counting while the game is paused.
		if (Time.realtimeSinceStartup > BurstlyBinding.interTimer && MainMenu.showInterAd)
		{
			BurstlyBinding.ShowInter();
		}
	}

	public virtual void GetIngameTextObjects()
	{
		textTime = (GameObject.Find("UI_TimeLabel").GetComponent("SpriteText") as SpriteText);
		textPause = (GameObject.Find("PauseLabel").GetComponent("SpriteText") as SpriteText);
		// Full paths starting at the root tell apart the control_text children that share one name
		// across the pause, complete, failed and start panels.
		textMenu1 = (GameObject.Find("/PanelManager/PanelIngameUI/PauseObj/UI_ButtonMainMenu/control_text").GetComponent("SpriteText") as SpriteText);
		textResume1 = (GameObject.Find("/PanelManager/PanelIngameUI/PauseObj/UI_ButtonResume/control_text").GetComponent("SpriteText") as SpriteText);
		textRetry1 = (GameObject.Find("/PanelManager/PanelIngameUI/PauseObj/UI_ButtonRetry/control_text").GetComponent("SpriteText") as SpriteText);
		textMenu2 = (GameObject.Find("/PanelManager/PanelLevelComplete/UI_ButtonEquipMenu/control_text").GetComponent("SpriteText") as SpriteText);
		textNext2 = (GameObject.Find("/PanelManager/PanelLevelComplete/UI_ButtonNext/control_text").GetComponent("SpriteText") as SpriteText);
		textRetry2 = (GameObject.Find("/PanelManager/PanelLevelComplete/UI_ButtonRetry/control_text").GetComponent("SpriteText") as SpriteText);
		textIGEquip = (GameObject.Find("LabelEquip").GetComponent("SpriteText") as SpriteText);
		textIGStory = (GameObject.Find("LabelStory").GetComponent("SpriteText") as SpriteText);
		textBadges = (GameObject.Find("LevelCompleteBadges").GetComponent("SpriteText") as SpriteText);
		textLvlComplete = (GameObject.Find("LevelCompleteLabel").GetComponent("SpriteText") as SpriteText);
		textFantastic = (GameObject.Find("LevelFantastic").GetComponent("SpriteText") as SpriteText);
		textSpeedy = (GameObject.Find("LevelSpeedy").GetComponent("SpriteText") as SpriteText);
		textPrecision = (GameObject.Find("LevelPrecision").GetComponent("SpriteText") as SpriteText);
		textSurvived = (GameObject.Find("LevelSurvived").GetComponent("SpriteText") as SpriteText);
		textHelpCompl1 = (GameObject.Find("UI_HelpLabel1").GetComponent("SpriteText") as SpriteText);
		textHelpCompl2 = (GameObject.Find("UI_HelpLabel2").GetComponent("SpriteText") as SpriteText);
		textHelpCompl3 = (GameObject.Find("UI_HelpLabel3").GetComponent("SpriteText") as SpriteText);
		textHelpCompl4 = (GameObject.Find("UI_HelpLabel4").GetComponent("SpriteText") as SpriteText);
		textHelpCompl5 = (GameObject.Find("UI_HelpLabel5").GetComponent("SpriteText") as SpriteText);
		textHelpCompl6 = (GameObject.Find("UI_HelpLabel6").GetComponent("SpriteText") as SpriteText);
		textMenu3 = (GameObject.Find("/PanelManager/PanelLevelFailed/UI_ButtonMainMenu/control_text").GetComponent("SpriteText") as SpriteText);
		textRetry3 = (GameObject.Find("/PanelManager/PanelLevelFailed/UI_ButtonRetry/control_text").GetComponent("SpriteText") as SpriteText);
		textLoading2 = (GameObject.Find("label_loading").GetComponent("SpriteText") as SpriteText);
		textReady = (GameObject.Find("label_ready").GetComponent("SpriteText") as SpriteText);
		textStart = (GameObject.Find("/PanelManager/PanelStart/UI_ButtonStart/control_text").GetComponent("SpriteText") as SpriteText);
	}

	public virtual void SetIngameTextObjects()
	{
		// Each label gets its string from LanguageClass.myStrings by key. The cast expects the
		// stored value to be a string.
		textTime.Text = (string)LanguageClass.myStrings["TIME"];
		textPause.Text = (string)LanguageClass.myStrings["PAUSE"];
		textMenu1.Text = (string)LanguageClass.myStrings["MENU_1"];
		textResume1.Text = (string)LanguageClass.myStrings["RESUME_1"];
		textRetry1.Text = (string)LanguageClass.myStrings["RETRY_1"];
		textMenu2.Text = (string)LanguageClass.myStrings["MENU_2"];
		textNext2.Text = (string)LanguageClass.myStrings["NEXT_2"];
		textRetry2.Text = (string)LanguageClass.myStrings["RETRY_2"];
		textIGEquip.Text = (string)LanguageClass.myStrings["ingame_equip"];
		textIGStory.Text = (string)LanguageClass.myStrings["ingame_story"];
		textBadges.Text = (string)LanguageClass.myStrings["badges"];
		textLvlComplete.Text = (string)LanguageClass.myStrings["complete_label"];
		textFantastic.Text = (string)LanguageClass.myStrings["fantastic"];
		textSpeedy.Text = (string)LanguageClass.myStrings["speedy"];
		textPrecision.Text = (string)LanguageClass.myStrings["precision"];
		textSurvived.Text = (string)LanguageClass.myStrings["survived"];
		textHelpCompl1.Text = (string)LanguageClass.myStrings["help_compl1"];
		textHelpCompl2.Text = (string)LanguageClass.myStrings["help_compl2"];
		textHelpCompl3.Text = (string)LanguageClass.myStrings["help_compl3"];
		textHelpCompl4.Text = (string)LanguageClass.myStrings["help_compl4"];
		textHelpCompl5.Text = (string)LanguageClass.myStrings["help_compl5"];
		textHelpCompl6.Text = (string)LanguageClass.myStrings["help_compl6"];
		textMenu3.Text = (string)LanguageClass.myStrings["MENU_3"];
		textRetry3.Text = (string)LanguageClass.myStrings["RETRY_3"];
		textLoading2.Text = (string)LanguageClass.myStrings["loading_2"];
		textReady.Text = (string)LanguageClass.myStrings["ready"];
		textStart.Text = (string)LanguageClass.myStrings["START"];
	}
}
