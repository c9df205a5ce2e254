using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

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

	private string timeText;

	public virtual void Awake()
	{
		AudioListener.volume = 0f;
		Screen.sleepTimeout = 60;
		level = (int)UnityBuiltins.parseFloat(MainMenu.selectedLevelText.Substring(Extensions.get_length(MainMenu.selectedLevelText) - 1));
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
		myBackground.width = MainMenu.screenAR / 6f;
		myBackground.height = MainMenu.screenAR * 3f / 4f / 6f;
		GetIngameTextObjects();
		SetIngameTextObjects();
		hintLabel = (GameObject.Find("label_hint").GetComponent("SpriteText") as SpriteText);
		mainHintLabel = (GameObject.Find("label_main_hint").GetComponent("SpriteText") as SpriteText);
		nextButton = GameObject.Find("UI_ButtonNext");
		pauseObj = GameObject.Find("PauseObj");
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
		dangers = GameObject.FindGameObjectsWithTag("danger");
		acorns = GameObject.FindGameObjectsWithTag("acorn");
		dangerPositions = new Vector3[dangers.Length];
		dangersDisabled = new ObjectProperties[dangers.Length];
		GameObject gameObject = null;
		int num = 0;
		IEnumerator enumerator = dangers.GetEnumerator();
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is GameObject))
			{
				current = RuntimeServices.Coerce(current, typeof(GameObject));
			}
			gameObject = (GameObject)current;
			dangerPositions[num] = dangers[num].transform.position;
			dangersDisabled[num] = (dangers[num].transform.root.GetComponent("ObjectProperties") as ObjectProperties);
			num++;
		}
		int num2 = 0;
		GameObject[] array = acorns;
		for (int length = array.Length; num2 < length; num2++)
		{
			Acorn acorn = (array[num2].GetComponent("Acorn") as Acorn);
			if (PlayerPrefs.GetString(acorn.myTag) == "yes")
			{
				array[num2].SetActiveRecursively(false);
			}
		}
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
		Time.timeScale = 0f;
		StartCoroutine(LoadResources());
	}

	public virtual IEnumerator LoadResources()
	{
		www = new WWW("file:///" + Application.persistentDataPath + "/../assetbundles/Lightmap_" + level + ".unity3d");
		yield return www;
		if (www.assetBundle == null)
		{
			Debug.Log("No Assets found, make sure SD card is inserted and mounted properly.");
		}
		lmObject = (www.assetBundle?.Load("LightmapFar-0") as Texture2D);
		lightmaparray = LightmapSettings.lightmaps;
		LightmapData lightmapData = new LightmapData();
		for (int i = 0; i < lightmaparray.Length; i++)
		{
			lightmapData.lightmapFar = lmObject;
			lightmaparray[i] = lightmapData;
		}
		LightmapSettings.lightmaps = lightmaparray;
		www.assetBundle?.Unload(false);
		if (!paused)
		{
			www = new WWW("file:///" + Application.persistentDataPath + "/../assetbundles/M_" + worldText + ".unity3d");
			yield return www;
			if (www.assetBundle == null)
			{
				Debug.Log("No Assets found, make sure SD card is inserted and mounted properly.");
			}
			CharController.worldMusic.audio.clip = (AudioClip)www.assetBundle?.Load("Level_" + worldText);
			CharController.worldMusic.audio.Play();
		}
		www.assetBundle?.Unload(false);
		if (!paused && !CharController.dead && !CharController.endFinished)
		{
			pnlMgr.BringIn("PanelStart");
		}
	}

	public virtual void Update()
	{
		timeLabel.Text = timeText + Time.timeSinceLevelLoad.ToString("f1");
	}

	public virtual void ButtonPause()
	{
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
			CharController.levelPausedLabel.Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(CharController.worldString, (object)CharController.lvlNum), (object)" Pause . . .");
		}
		else
		{
			CharController.levelPausedLabel.Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(CharController.worldString, (object)CharController.lvlNum), (object)" Paused . . .");
		}
		Time.timeScale = 0f;
		paused = true;
		if (CharController.btnPowerTimer1Obj.IsAnimating() && !(CharController.btnPower1Prefab == null))
		{
			CharController.btnPowerTimer1Obj.PauseAnim();
		}
		if (CharController.btnPowerTimer2Obj.IsAnimating() && !(CharController.btnPower2Prefab == null))
		{
			CharController.btnPowerTimer2Obj.PauseAnim();
		}
		if (CharController.btnPowerTimer3Obj.IsAnimating() && !(CharController.btnPower3Prefab == null))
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
		CharController.btnPowerTimer1Obj.UnpauseAnim();
		CharController.btnPowerTimer2Obj.UnpauseAnim();
		CharController.btnPowerTimer3Obj.UnpauseAnim();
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
		www.assetBundle?.Unload(true);
		Application.LoadLevel(MainMenu.selectedLevelText);
	}

	public virtual void ButtonStory()
	{
		LoadingHints();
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
			MainMenu.selectedLevelText = "Scene_Lava_10";
			MainMenu.selectedWorld = 3;
			MainMenu.selectedLevel = 10;
			PlayerPrefs.SetInt("storystart", 10);
			PlayerPrefs.SetInt("storyend", 14);
		}
		PlayerPrefs.SetInt("selectedlevel", MainMenu.selectedLevel);
		PlayerPrefs.SetInt("selectedworld", MainMenu.selectedWorld);
		Application.LoadLevel("Scene_01_Intro");
	}

	public virtual void ButtonNext()
	{
		ShowInterstitial();
		LoadingHints();
		www.assetBundle?.Unload(true);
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
		if (MainMenu.selectedLevelText.IndexOf("10") == -1)
		{
			string text = "0" + MainMenu.selectedLevel;
			if (MainMenu.selectedLevelText.IndexOf("Forest") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Forest_" + text;
			}
			if (MainMenu.selectedLevelText.IndexOf("Ruins") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Ruins_" + text;
			}
			if (MainMenu.selectedLevelText.IndexOf("Snow") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Snow_" + text;
			}
			if (MainMenu.selectedLevelText.IndexOf("Lava") != -1)
			{
				MainMenu.selectedLevelText = "Scene_Lava_" + text;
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
		MainMenu.gotoLevelSelect = true;
		Application.LoadLevel("Scene_00_MainMenu");
	}

	public virtual void ButtonEquipMenu()
	{
		LoadingHints();
		MainMenu.gotoEquip = true;
		Application.LoadLevel("Scene_00_MainMenu");
	}

	public virtual void ButtonCompleteHelp()
	{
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
		int num = UnityEngine.Random.Range(0, Extensions.get_length(PowersClass.hints));
		hintLabel.Text = PowersClass.hints[num];
		MainMenu.currentHint = hintLabel.Text;
	}

	public virtual void ButtonHelp_1_OK()
	{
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
		IABAndroid.stopBillingService();
	}

	public virtual void ShowInterstitial()
	{
		if (!(Time.realtimeSinceStartup <= BurstlyBinding.interTimer) && MainMenu.showInterAd)
		{
			BurstlyBinding.ShowInter();
		}
	}

	public virtual void GetIngameTextObjects()
	{
		textTime = (GameObject.Find("UI_TimeLabel").GetComponent("SpriteText") as SpriteText);
		textPause = (GameObject.Find("PauseLabel").GetComponent("SpriteText") as SpriteText);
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
		SpriteText spriteText = textTime;
		object obj = LanguageClass.myStrings["TIME"];
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		spriteText.Text = (string)obj;
		SpriteText spriteText2 = textPause;
		object obj2 = LanguageClass.myStrings["PAUSE"];
		if (!(obj2 is string))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(string));
		}
		spriteText2.Text = (string)obj2;
		SpriteText spriteText3 = textMenu1;
		object obj3 = LanguageClass.myStrings["MENU_1"];
		if (!(obj3 is string))
		{
			obj3 = RuntimeServices.Coerce(obj3, typeof(string));
		}
		spriteText3.Text = (string)obj3;
		SpriteText spriteText4 = textResume1;
		object obj4 = LanguageClass.myStrings["RESUME_1"];
		if (!(obj4 is string))
		{
			obj4 = RuntimeServices.Coerce(obj4, typeof(string));
		}
		spriteText4.Text = (string)obj4;
		SpriteText spriteText5 = textRetry1;
		object obj5 = LanguageClass.myStrings["RETRY_1"];
		if (!(obj5 is string))
		{
			obj5 = RuntimeServices.Coerce(obj5, typeof(string));
		}
		spriteText5.Text = (string)obj5;
		SpriteText spriteText6 = textMenu2;
		object obj6 = LanguageClass.myStrings["MENU_2"];
		if (!(obj6 is string))
		{
			obj6 = RuntimeServices.Coerce(obj6, typeof(string));
		}
		spriteText6.Text = (string)obj6;
		SpriteText spriteText7 = textNext2;
		object obj7 = LanguageClass.myStrings["NEXT_2"];
		if (!(obj7 is string))
		{
			obj7 = RuntimeServices.Coerce(obj7, typeof(string));
		}
		spriteText7.Text = (string)obj7;
		SpriteText spriteText8 = textRetry2;
		object obj8 = LanguageClass.myStrings["RETRY_2"];
		if (!(obj8 is string))
		{
			obj8 = RuntimeServices.Coerce(obj8, typeof(string));
		}
		spriteText8.Text = (string)obj8;
		SpriteText spriteText9 = textIGEquip;
		object obj9 = LanguageClass.myStrings["ingame_equip"];
		if (!(obj9 is string))
		{
			obj9 = RuntimeServices.Coerce(obj9, typeof(string));
		}
		spriteText9.Text = (string)obj9;
		SpriteText spriteText10 = textIGStory;
		object obj10 = LanguageClass.myStrings["ingame_story"];
		if (!(obj10 is string))
		{
			obj10 = RuntimeServices.Coerce(obj10, typeof(string));
		}
		spriteText10.Text = (string)obj10;
		SpriteText spriteText11 = textBadges;
		object obj11 = LanguageClass.myStrings["badges"];
		if (!(obj11 is string))
		{
			obj11 = RuntimeServices.Coerce(obj11, typeof(string));
		}
		spriteText11.Text = (string)obj11;
		SpriteText spriteText12 = textLvlComplete;
		object obj12 = LanguageClass.myStrings["complete_label"];
		if (!(obj12 is string))
		{
			obj12 = RuntimeServices.Coerce(obj12, typeof(string));
		}
		spriteText12.Text = (string)obj12;
		SpriteText spriteText13 = textFantastic;
		object obj13 = LanguageClass.myStrings["fantastic"];
		if (!(obj13 is string))
		{
			obj13 = RuntimeServices.Coerce(obj13, typeof(string));
		}
		spriteText13.Text = (string)obj13;
		SpriteText spriteText14 = textSpeedy;
		object obj14 = LanguageClass.myStrings["speedy"];
		if (!(obj14 is string))
		{
			obj14 = RuntimeServices.Coerce(obj14, typeof(string));
		}
		spriteText14.Text = (string)obj14;
		SpriteText spriteText15 = textPrecision;
		object obj15 = LanguageClass.myStrings["precision"];
		if (!(obj15 is string))
		{
			obj15 = RuntimeServices.Coerce(obj15, typeof(string));
		}
		spriteText15.Text = (string)obj15;
		SpriteText spriteText16 = textSurvived;
		object obj16 = LanguageClass.myStrings["survived"];
		if (!(obj16 is string))
		{
			obj16 = RuntimeServices.Coerce(obj16, typeof(string));
		}
		spriteText16.Text = (string)obj16;
		SpriteText spriteText17 = textHelpCompl1;
		object obj17 = LanguageClass.myStrings["help_compl1"];
		if (!(obj17 is string))
		{
			obj17 = RuntimeServices.Coerce(obj17, typeof(string));
		}
		spriteText17.Text = (string)obj17;
		SpriteText spriteText18 = textHelpCompl2;
		object obj18 = LanguageClass.myStrings["help_compl2"];
		if (!(obj18 is string))
		{
			obj18 = RuntimeServices.Coerce(obj18, typeof(string));
		}
		spriteText18.Text = (string)obj18;
		SpriteText spriteText19 = textHelpCompl3;
		object obj19 = LanguageClass.myStrings["help_compl3"];
		if (!(obj19 is string))
		{
			obj19 = RuntimeServices.Coerce(obj19, typeof(string));
		}
		spriteText19.Text = (string)obj19;
		SpriteText spriteText20 = textHelpCompl4;
		object obj20 = LanguageClass.myStrings["help_compl4"];
		if (!(obj20 is string))
		{
			obj20 = RuntimeServices.Coerce(obj20, typeof(string));
		}
		spriteText20.Text = (string)obj20;
		SpriteText spriteText21 = textHelpCompl5;
		object obj21 = LanguageClass.myStrings["help_compl5"];
		if (!(obj21 is string))
		{
			obj21 = RuntimeServices.Coerce(obj21, typeof(string));
		}
		spriteText21.Text = (string)obj21;
		SpriteText spriteText22 = textHelpCompl6;
		object obj22 = LanguageClass.myStrings["help_compl6"];
		if (!(obj22 is string))
		{
			obj22 = RuntimeServices.Coerce(obj22, typeof(string));
		}
		spriteText22.Text = (string)obj22;
		SpriteText spriteText23 = textMenu3;
		object obj23 = LanguageClass.myStrings["MENU_3"];
		if (!(obj23 is string))
		{
			obj23 = RuntimeServices.Coerce(obj23, typeof(string));
		}
		spriteText23.Text = (string)obj23;
		SpriteText spriteText24 = textRetry3;
		object obj24 = LanguageClass.myStrings["RETRY_3"];
		if (!(obj24 is string))
		{
			obj24 = RuntimeServices.Coerce(obj24, typeof(string));
		}
		spriteText24.Text = (string)obj24;
		SpriteText spriteText25 = textLoading2;
		object obj25 = LanguageClass.myStrings["loading_2"];
		if (!(obj25 is string))
		{
			obj25 = RuntimeServices.Coerce(obj25, typeof(string));
		}
		spriteText25.Text = (string)obj25;
		SpriteText spriteText26 = textReady;
		object obj26 = LanguageClass.myStrings["ready"];
		if (!(obj26 is string))
		{
			obj26 = RuntimeServices.Coerce(obj26, typeof(string));
		}
		spriteText26.Text = (string)obj26;
		SpriteText spriteText27 = textStart;
		object obj27 = LanguageClass.myStrings["START"];
		if (!(obj27 is string))
		{
			obj27 = RuntimeServices.Coerce(obj27, typeof(string));
		}
		spriteText27.Text = (string)obj27;
	}
}
