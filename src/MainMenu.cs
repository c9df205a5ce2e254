/*
 * Holds menu state in statics that outlive the scene: the selected level, language, ad and
 * navigation flags, the music position and the power slot objects. Awake writes default save
 * values on the first run, shows only the owned power slots, places a copy of each equipped
 * power's button in its slot, shows the saved power count and the next slot's price, and hides the
 * EquipBuy object. PowerInfo maps a power button's name to that power's info text.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {

	public static string selectedLevelText = "Scene_Forest_01";
	public static int selectedWorld = 0;
	public static int selectedLevel = 1;
	public static string currLang = "english";
	public static float screenAR;
	public static string currentHint;
	public static bool showGamestartAd = true;
	public static bool showPauseAd = true;
	public static bool showHintsAd = true;
	public static bool showInterAd = true;
	public static bool showIntroAd = true;
	public static bool gotoLevelSelect = false;
	public static bool gotoEquip = false;
	public static bool gotoSplash = false;
	public static float menuMusicPos = 0;
	public static GameObject equipBuyObj;
	public static SpriteText creditsLabel;
	public static GameObject[] powerSlot;
	public static GameObject[] powerSlotBackground;
	public static GameObject[] powerSlotContainer;
	public static string powerSlotInfoText = "";

	public void Awake () {
		// With this host's 800x480 screen this is about 1.667.
		screenAR = (float)Screen.width / Screen.height;

		// The "health" key marks an existing save, so these defaults are written once and never
		// overwrite progress; a new player owns one slot.
		if (!PlayerPrefs.HasKey("health")){
			PlayerPrefs.SetInt("health", PlayerClass.pHP[1]);
			PlayerPrefs.SetFloat("speed", PlayerClass.pSpeed[1]);
			PlayerPrefs.SetInt("powerslots", 1);
			PlayerPrefs.SetString("PowerSlot1", "none");
			PlayerPrefs.SetString("PowerSlot2", "none");
			PlayerPrefs.SetString("PowerSlot3", "none");
			PlayerPrefs.SetString("sound", "on");
		}

		powerSlot = new GameObject[3];
		powerSlotBackground = new GameObject[3];
		powerSlotContainer = new GameObject[3];
		for (int i = 0; i < 3; i++){
			powerSlot[i] = GameObject.Find("PowerSlot"+(i+1));
			// Only slots 2 and 3 look up a container, so powerSlotBackground[0] stays null.
			if (i > 0) powerSlotBackground[i] = GameObject.Find("PowerSlot"+(i+1)+"Container");
		}
		for (int i = 0; i < 3; i++){
			// Slots at or beyond the owned count are hidden; for example, powerslots 2 hides only
			// PowerSlot3. All three PowerSlot objects must exist in the scene.
			if (i >= PlayerPrefs.GetInt("powerslots")){
				powerSlot[i].active = false;
				continue;
			}
			if (i > 0) Destroy(powerSlotBackground[i]);
			if (PlayerPrefs.GetString("PowerSlot"+(i+1)) != "none"){
				// A slot holding "shield" gets a copy of button_shield at the slot's position,
				// parented so that it moves with the slot; that button must exist in the scene.
				powerSlotContainer[i] = (GameObject)Instantiate(GameObject.Find("button_"+PlayerPrefs.GetString("PowerSlot"+(i+1))), powerSlot[i].transform.position, Quaternion.identity);
				powerSlotContainer[i].transform.parent = powerSlot[i].transform;
			}
		}

		creditsLabel = GameObject.Find("CreditsLabel").GetComponent("SpriteText") as SpriteText;
		creditsLabel.Text = "x "+PlayerPrefs.GetInt("power");
		equipBuyObj = GameObject.Find("EquipBuy");
		equipBuyObj.SetActiveRecursively(false);
		RefreshPrices();
	}

	public static void RefreshPrices () {
		SpriteText slotPriceLabel = GameObject.Find("SlotPriceLabel").GetComponent("SpriteText") as SpriteText;
		// The array is indexed by the owned count, so with one slot owned it shows slotCost[1]. It
		// needs an entry for every count the save can hold.
		slotPriceLabel.Text = "" + PowersClass.slotCost[PlayerPrefs.GetInt("powerslots")];
	}

	// The info text of the power whose button is dragged, saved with the slot it is bought on.
	public static string PowerInfo (string button) {
		// An unknown name gives "".
		switch (button) {
			case "button_shield": return PowersClass.shieldInfo;
			case "button_speed": return PowersClass.speedInfo;
			case "button_health": return PowersClass.healthInfo;
			case "button_slowmo": return PowersClass.slowmoInfo;
			case "button_airwalk": return PowersClass.airwalkInfo;
			case "button_mini": return PowersClass.miniInfo;
			case "button_shockwave": return PowersClass.shockInfo;
		}
		return "";
	}
}
