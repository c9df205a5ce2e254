/*
 * Sets up shared powerup tuning, shop costs and localized text in static fields during Awake.
 * Numeric durations and strengths are assigned first. Then one of two string builders fills the
 * descriptions and the twelve hints in English or French, writing those numbers into the text.
 * Other code reads everything through the class, so Awake must run before any of it is used.
 */
using UnityEngine;

[System.Serializable]
public class PowersClass : MonoBehaviour {
	
	public static int shieldTime;
	public static float shieldPower;
	public static string shieldInfo;
	public static int speedTime;
	public static float speedPower;
	public static string speedInfo;
	public static int healthPower;
	public static string healthInfo;
	public static int slowmoTime;
	public static string slowmoInfo;
	public static int airwalkTime;
	public static string airwalkInfo;
	public static int miniTime;
	public static string miniInfo;
	public static int shockPower;
	public static string shockInfo;
	public static int[] slotCost;
	public static string slotInfo;
	
	public static int[] COST;
	
	public static string[] hints;

	// Use this for initialization
	public void Awake () {
		// Size 8 so entries are addressed by 1 to 7; index 0 stays 0.
		COST = new int[8];
		COST[1] = 10;
		COST[2] = 40;
		COST[3] = 50;
		COST[4] = 60;
		COST[5] = 70;
		COST[6] = 300;
		COST[7] = 800;
		
		// Slot prices copy COST values at this moment: slot 1 costs 300, and slots 2 and 3 cost
		// 800 each. Changing COST later does not update them.
		slotCost = new int[4];
		slotCost[1] = COST[6];
		slotCost[2] = COST[7];
		slotCost[3] = COST[7];
		
		// Set these before the text builders run, because the strings capture the numbers as text.
		// Changing one later leaves the descriptions out of date until a builder is called again.
		shieldTime = 5;
		shieldPower = 1;
		speedTime = 6;
		speedPower = .3f;
		slowmoTime = 10;
		healthPower = 50;
		airwalkTime = 10;
		miniTime = 10;
		shockPower = 12;
		
		// Any stored value other than french, including no stored language, selects English.
		if(PlayerPrefs.GetString("language") == "french")
			SetVarsFrench();
		else
			SetVarsEng();
		
	}
	/// <summary>
	/// Public and static so a language switch elsewhere can rebuild all the text. Both builders
	/// fill the same fields and the same twelve hint slots, so callers need not know which one ran.
	/// </summary>
	public static void SetVarsEng(){
		shieldInfo = "Will enclose you with a shield, making you untouchable." + "\n\nDuration: " + shieldTime + "s";
		// The percentage is speedPower times 200 with no decimals: .3 gives 60%.
		speedInfo = "Will increase your speed." + "\n\nDuration: " + speedTime + "s" + "\nSpeed increase: " + (speedPower*200).ToString("f0") + "%";
		healthInfo = "Will replenish your health with " + healthPower + ". Does not give you more than your maximum health.";
		slowmoInfo = "Will slow down all dangers. (Does not affect moving platforms)" + "\n\nDuration: " + slowmoTime + "s";
		airwalkInfo = "Will let you walk in the air. You will never fall off a platform when this powerup is active." + "\n\nDuration: " + airwalkTime + "s";
		miniInfo = "Will make you very small, thus making it much easier to avoid dangers. Will be canceled if you start climbing and cannot be used when climbing." + "\n\nDuration: " + miniTime + "s";
		// shockPower is shown as the blast range; shieldPower appears in no text.
		shockInfo = "Will disable all dangers in the range of the shockwave." + "\n\nBlast range: " + shockPower + " square radius.";
		slotInfo = "This purchase permanently increase your powerup slots by 1. Purchase by dragging it to the next frameless spot.";
		
		// Allocated anew on each call, so a rebuild replaces the whole hint set. Hint indexes 0 to
		// 11 must mean the same hint in both languages.
		hints = new string[12];
		hints[0] = "To get some of the Badges," + "\n"+ "you will need to use powerups.";
		hints[1] = "If you can't get through an area without being" + "\n"+ "damaged. Try using a powerup.";
		hints[2] = "You might find it easier to play the game" + "\n"+ "when listening to the sound.";
		hints[3] = "When you reach the Lava World." + "\n"+ "Don't stand too long on lava ground...";
		hints[4] = "Everything you find in a level will be lost" + "\n"+ "unless you complete it.";
		hints[5] = "You can use several different powerups" + "\n"+ "at the same time.";
		hints[6] = "Using the same type of powerup twice will only reset" + "\n"+ "the timer, it will not double the effects.";
		hints[7] = "If you see a warning sign, don't go there" + "\n "+ "unless you have one or more powerups ready.";
		hints[8] = "Six new powerups can be found throughout the game.";
		hints[9] = "The time and health when completing a level" + "\n "+ "will determine your Score and Acorns reward.";
		hints[10] = "Can you find all the 10 hidden areas. (very hard)" + "\n"+ "An achievement and Acorns awaits if you do.";
		hints[11] = "Can you get through all the 9 dangerous areas." + "\n"+ "An achievement and Acorns awaits if you do.";
	}
	
	/// <summary>
	/// Mirrors the English builder field for field, with the same numbers inserted into French
	/// wording.
	/// </summary>
	public static void SetVarsFrench(){
		shieldInfo = "Vous enveloppera d'un bouclier et vous rendra invincible.." + "\n\nDurée: " + shieldTime + "s";
		// Uses the same speedPower times 200 percentage as the English text.
		speedInfo = "Augmentera votre vitesse." + "\n\nDurée: " + speedTime + "s" + "\nAugmentation de la vitesse: " + (speedPower*200).ToString("f0") + "%";
		healthInfo = "Restaurera votre santé ( +" + healthPower + " ). Ne peut restaurer plus que la santé maximale.";
		slowmoInfo = "Ralentira tous les dangers. (N'affecte pas les plates-formes mobiles)" + "\n\nDurée: " + slowmoTime + "s";
		airwalkInfo = "Vous permettra de marcher dans l'air. Vous ne tomberez jamais d'une plate-forme lorsque ce power-up sera actif." + "\n\nDurée: " + airwalkTime + "s";
		miniInfo = "Vous rendra tout petit, et vous permettra donc d'éviter les dangers plus facilement. Sera annulé si vous commencez à grimper et ne peut être utilisé lors d'une ascension." + "\nDurée: " + miniTime + "s";
		shockInfo = "Désactivera tous les dangers dans la zone d'effet." + "\n\nPortée: " + shockPower + " cases.";
		slotInfo = "Cet achat augmente de 1 votre nombre maximum de cases de power-ups. Achetez-le en le faisant glisser jusqu'au carré sans cadre suivant.";
		
		// Keeps the twelve-entry layout so hints can be swapped by index across languages.
		hints = new string[12];
		hints[0] = "Pour remporter certains insignes," + "\n"+ " il vous faudra des power-ups.";
		hints[1] = "Si vous ne parvenez pas à traverser une zone" + "\n"+ "sans subir de dommages, essayez d'utiliser un power-up.";
		hints[2] = "Vous trouverez peut-être le jeu plus facile" + "\n"+ "si vous prêtez attention aux sons.";
		hints[3] = "Quand vous serez dans le monde de lave," + "\n"+ "ne restez pas trop longtemps sur la lave...";
		hints[4] = "Vous perdrez tout ce que vous trouverez dans" + "\n"+ "un niveau si vous ne le complétez pas.";
		hints[5] = "Vous pouvez utiliser plusieurs power-ups" + "\n"+ "différents en même temps.";
		hints[6] = "Utiliser le même type de power-up deux fois" + "\n"+ "réinitialisera simplement son compteur," + "\n"+ "cela ne doublera pas les effets.";
		hints[7] = "Si vous voyez un panneau de danger à un endroit," + "\n "+ "n'y allez pas sauf si vous avez un ou plusieurs power-ups.";
		hints[8] = "Vous pouvez trouver six nouveaux power-ups" + "\n"+ "en cours de jeu.";
		hints[9] = "Votre temps et votre santé restante détermineront" + "\n "+ "votre score et votre récompense en glands.";
		hints[10] = "Pourrez-vous découvrir la totalité des 10 zones secrètes?" + "\n"+ "Vous remporterez un succès" + "\n"+ "et des glands si vous y parvenez.";
		hints[11] = "Pourrez-vous traverser la totalité des 9 zones de danger?" + "\n"+ "Vous remporterez un succès" + "\n"+ "et des glands si vous y parvenez.";
	}
}
