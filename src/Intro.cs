/*
 * Runs the story slideshow shown before a level. Awake finds the UI objects and fills the labels
 * with localized text. It then reads the story range from PlayerPrefs, shows the first
 * "UIPanel_StoryN" panel and starts a coroutine that loads the menu music from an asset bundle.
 * Right and Left move through the panels, and pressing Right on the last one loads the next scene.
 * The static loadObj and wwwIntro hold the loading overlay and the bundle request.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Intro : MonoBehaviour {

	private UIPanelManager panelMgr;
	
	private GameObject buttonLeft;
	private GameObject buttonRight;
	private GameObject buttonLocked;
	
	/// <summary>
	/// Story panel numbers: current is the panel on screen, and end is the last one before the
	/// scene loads.
	/// </summary>
	private int start;
	private int end;
	private int current;
	private int locked;
	
	private PackedSprite myBackground;
	
	/// <summary>
	/// Kept static so other code can reach the loading overlay once Awake has found it.
	/// </summary>
	[System.NonSerialized]
	public static GameObject loadObj;
	[System.NonSerialized]
	public static WWW wwwIntro;
	
	private SpriteText textLoading3;
	private SpriteText textStoryReady;
	private SpriteText textStory1;
	private SpriteText textStory2;
	private SpriteText textStory3;
	private SpriteText textStory4;
	private SpriteText textStory5;
	private SpriteText textStory6;
	private SpriteText textStory7;
	private SpriteText textStory8;
	private SpriteText textStory9;
	private SpriteText textStory10;
	private SpriteText textStory11;
	private SpriteText textStory12;
	private SpriteText textStory13;

	public virtual void Awake () {
		panelMgr = GameObject.Find("UIPanelManager").GetComponent("UIPanelManager") as UIPanelManager;
		
		buttonRight = GameObject.Find("UIButton_Right");
		buttonLeft = GameObject.Find("UIButton_Left");
		buttonLocked = GameObject.Find("UIButton_Locked");
		
		loadObj = GameObject.Find("LoadingObjects");
		
		// GetMainTextObjects must run first, because SetMainTextObjects writes into the fields it
		// fills.
		GetMainTextObjects();
		SetMainTextObjects();
		
		
		// The locked button and loading overlay stay hidden until the last panel or the scene
		// load.
		buttonLocked.SetActiveRecursively(false);
		loadObj.SetActiveRecursively(false);
		
		start = PlayerPrefs.GetInt("storystart");
		end = PlayerPrefs.GetInt("storyend");
		current = start;
		
		// start is overwritten with 1 after current takes "storystart", so Left can go back below
		// the stored start. Example: with storystart 5, panels 4 down to 1 are reachable.
		start = 1;
		
		if(current == 1)buttonLeft.active = false;
		
		SetBGSize();
		panelMgr.BringIn("UIPanel_Story"+current);
		
		// Ad visibility on this screen follows MainMenu.showIntroAd.
		if(MainMenu.showIntroAd)BurstlyBinding.ShowAds2();
		else BurstlyBinding.HideAds2();

		StartCoroutine(LoadResources());
	}
	
	public virtual IEnumerator LoadResources()
	{
		// The bundle is read from an "assetbundles" folder one level above
		// Application.persistentDataPath.
		wwwIntro = new WWW("file:///"+Application.persistentDataPath+"/../assetbundles/M_Home.unity3d");
        yield return wwwIntro;

		// With no bundle the coroutine logs and stops, so no music plays.
		if(wwwIntro.assetBundle == null) { print("No Assets found, make sure SD card is inserted and mounted properly."); yield break; }
        print(wwwIntro.assetBundle.mainAsset.name);
		audio.clip = wwwIntro.assetBundle.Load("Home_Screen_Loop-02") as AudioClip;
		// Playback resumes at the position the main menu stored, so the menu music continues
		// without restarting.
		audio.time = MainMenu.menuMusicPos;
		audio.Play();
		// Unload(false) frees the bundle but keeps the clip already loaded, so playback continues.
		wwwIntro.assetBundle.Unload(false);
		
		
	}
	
	/// <summary>
	/// On the last panel this shows the loading overlay and loads the scene. "Scene_Lava_10"
	/// returns to the main menu and clears the splash flag instead of loading a level.
	/// </summary>
	public virtual void Right() {
		if(current == end){
			loadObj.SetActiveRecursively(true);
			if(MainMenu.selectedLevelText == "Scene_Lava_10"){
				Application.LoadLevel("Scene_00_MainMenu");
				PlayerPrefs.SetString("splash", "no");
				MainMenu.gotoSplash = false;
			}
			else
            {
				BurstlyBinding.HideAds2();
				Application.LoadLevel(MainMenu.selectedLevelText);
			}
		}
		else{
			current = current + 1;
			// On reaching the end, the Right button is swapped for the locked button; panel 14
			// relabels it "I'M DONE".
			if(current == end) {
				buttonLocked.SetActiveRecursively(true);
				buttonRight.active = false;
				
				
				if(current == 14){
					UIBtnChangePanel tempScript = buttonLocked.GetComponent("UIBtnChangePanel") as UIBtnChangePanel;
					tempScript.Text = "I'M DONE";
				}
			}
			
			panelMgr.BringIn("UIPanel_Story"+current);
			buttonLeft.active = true;
		}
		
	}
	
	/// <summary>
	/// There is no lower bound here; the only guard is that the Left button is hidden at panel
	/// start.
	/// </summary>
	public virtual void Left() {
		current = current - 1;
		panelMgr.BringIn("UIPanel_Story"+current);
		
		if(current == start)buttonLeft.active = false;
		buttonRight.active = true;
		// Stepping back always leaves the end panel, so the locked button is hidden and Right is
		// shown again.
		buttonLocked.SetActiveRecursively(false);
	}
	
	public virtual void SetBGSize() {
			// Resizes backgrounds "Story1" to "Story14" to screenAR wide and three quarters of
			// that high. Example: 1024 gives a height of 768.
			for(var i = 1; i < 15; i++){
				myBackground = GameObject.Find("Story"+i).GetComponent("PackedSprite") as PackedSprite;
				myBackground.width = MainMenu.screenAR;
				myBackground.height = (MainMenu.screenAR * 3/4);
			}
	}

    public virtual void OnApplicationQuit() => IABAndroid.stopBillingService();

    /// <summary>
    /// The leading slash in "/UIButton_Locked/control_text" makes GameObject.Find search from a
    /// root object down that path.
    /// </summary>
    public virtual void GetMainTextObjects() {
		textLoading3 = GameObject.Find("label_story_loading").GetComponent("SpriteText") as SpriteText;
		textStoryReady = GameObject.Find("/UIButton_Locked/control_text").GetComponent("SpriteText") as SpriteText;
		textStory1 = GameObject.Find("label_story1").GetComponent("SpriteText") as SpriteText;
		textStory2 = GameObject.Find("label_story2").GetComponent("SpriteText") as SpriteText;
		textStory3 = GameObject.Find("label_story3").GetComponent("SpriteText") as SpriteText;
		textStory4 = GameObject.Find("label_story4").GetComponent("SpriteText") as SpriteText;
		textStory5 = GameObject.Find("label_story5").GetComponent("SpriteText") as SpriteText;
		textStory6 = GameObject.Find("label_story6").GetComponent("SpriteText") as SpriteText;
		textStory7 = GameObject.Find("label_story7").GetComponent("SpriteText") as SpriteText;
		textStory8 = GameObject.Find("label_story8").GetComponent("SpriteText") as SpriteText;
		textStory9 = GameObject.Find("label_story9").GetComponent("SpriteText") as SpriteText;
		textStory10 = GameObject.Find("label_story10").GetComponent("SpriteText") as SpriteText;
		textStory11 = GameObject.Find("label_story11").GetComponent("SpriteText") as SpriteText;
		textStory12 = GameObject.Find("label_story12").GetComponent("SpriteText") as SpriteText;
		textStory13 = GameObject.Find("label_story13").GetComponent("SpriteText") as SpriteText;
	}
	
	/// <summary>
	/// Each label's text is looked up in LanguageClass.myStrings and cast to string.
	/// </summary>
	public virtual void SetMainTextObjects() {
		textLoading3.Text = (string)LanguageClass.myStrings["loading_3"];
		textStoryReady.Text = (string)LanguageClass.myStrings["story_ready"];		
		textStory1.Text = (string)LanguageClass.myStrings["story1"];
		textStory2.Text = (string)LanguageClass.myStrings["story2"];
		textStory3.Text = (string)LanguageClass.myStrings["story3"];
		textStory4.Text = (string)LanguageClass.myStrings["story4"];
		textStory5.Text = (string)LanguageClass.myStrings["story5"];
		textStory6.Text = (string)LanguageClass.myStrings["story6"];
		textStory7.Text = (string)LanguageClass.myStrings["story7"];
		textStory8.Text = (string)LanguageClass.myStrings["story8"];
		textStory9.Text = (string)LanguageClass.myStrings["story9"];
		textStory10.Text = (string)LanguageClass.myStrings["story10"];
		textStory11.Text = (string)LanguageClass.myStrings["story11"];
		textStory12.Text = (string)LanguageClass.myStrings["story12"];
		textStory13.Text = (string)LanguageClass.myStrings["story13"];
	}
	
}
