/*
 * Builds two in-memory translation tables, English and French, that map fixed string keys to
 * display text, and picks one of them as the active table when the component wakes. Awake fills
 * both tables first, then reads the saved "language" preference; only the exact value "french"
 * selects French, and anything else, including no saved value at all, selects English. The choice
 * is published through the static myStrings reference and mirrored into MainMenu.currLang. Because
 * all three tables are static, every caller shares them, and they stay null until some instance
 * has run Awake.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Deriving from MonoBehaviour is what lets Unity call Awake. The tables hang off static fields
/// rather than the instance, so the component only has to exist in a loaded scene to fill them for
/// everyone.
/// </summary>
public class LanguageClass : MonoBehaviour {
	/// <summary>
	/// The active table holds the same Hashtable reference as engStrings or frenchStrings, not a
	/// copy, so myStrings[key] reads the chosen language directly. A key missing from the table
	/// gives null from the Hashtable indexer rather than an exception.
	/// </summary>
	public static Hashtable myStrings;
	
	/// <summary>
	/// This table is rebuilt from scratch on every Awake, so a second instance replaces the table
	/// object. Awake reassigns myStrings in the same call, which keeps both fields pointing at the
	/// same new table.
	/// </summary>
	public static Hashtable engStrings;
	/// <summary>
	/// French is built even when English is chosen, so both tables exist after Awake. Pointing
	/// myStrings at the other table is then enough to change every later lookup without rebuilding
	/// anything.
	/// </summary>
	public static Hashtable frenchStrings;
	
	/// <summary>
	/// The order matters here: both Setup calls must finish before the selection, or myStrings
	/// would be given a null or stale table. The test is case-sensitive, so a saved value of
	/// "French" with a capital F selects English.
	/// </summary>
	private void Awake() {
		SetupEngStrings();
		SetupFrenchStrings();
		// When the key was never saved, GetString returns its default value, which is not
		// "french", so the else branch runs and English is used.
		if (PlayerPrefs.GetString("language") == "french") {
			// This assigns a reference. Later changes to the contents of frenchStrings show
			// through myStrings, but assigning a new table to frenchStrings does not.
			myStrings = frenchStrings;
			// The lowercase name matches the preference value tested above. Keep these literals in
			// step if the stored values ever change.
			MainMenu.currLang = "french";
		} else {
			myStrings = engStrings;
			MainMenu.currLang = "english";
		}
	}

	/// <summary>
	/// Each Add inserts one key. Hashtable.Add throws ArgumentException when a key is added twice,
	/// which would abort the rest of this method and of Awake, leaving later keys and the table
	/// choice unset. SetupFrenchStrings adds the same set of keys, so a key added here needs a
	/// French counterpart, or French lookups for it return null.
	/// </summary>
	private void SetupEngStrings()	{
		// INITIALIZE ENGLISH SET
		engStrings = new Hashtable();

		engStrings.Add( "tutorial", "Tutorial" );

		// --MENU--
		// NEWS
		engStrings.Add( "free_acorns", "Free Acorns!" );
		// EXIT
		engStrings.Add( "NO_1", "NO" );
		engStrings.Add( "YES_1", "YES" );
		engStrings.Add( "exit_question", "Do you really want to quit?" );

		// Keys are compared with ordinary case-sensitive string equality, so upper-case keys such
		// as ABOUT must be looked up exactly as written.
		engStrings.Add( "ABOUT", "ABOUT" );
		// The numeric suffix gives each screen its own key for the same word. Adding one shared
		// key twice in this method would make Hashtable.Add throw, and separate keys let one
		// screen's label change without touching another.
		engStrings.Add( "BACK_1", "BACK" );
		engStrings.Add( "LEVELS", "LEVELS" );
		engStrings.Add( "EULA", "EULA" );
		engStrings.Add( "PP", "Privacy and Cookie Policy" );
		engStrings.Add( "ToS", "Terms of Service" );
		
		engStrings.Add( "EULA_Label1", "By purchasing and/or using this application, you agree to the terms of the End User License Agreement and Pinegrove's Privacy Policy and Terms of Service." );
		engStrings.Add( "EULA_Label2", "Tapping on these will exit the game and launch the browser. Network fees may apply." );
		
		// --
		engStrings.Add( "BACK_3", "BACK" );
		engStrings.Add( "STORE", "STORE" );
		engStrings.Add( "equip_1", "You need more Acorns to buy this powerup." );
		engStrings.Add( "equip_2", "Get more Acorns by completing levels or you can buy more now." );
		
		// loading_1, loading_2 and loading_3 hold the same text under separate keys, one for each
		// section marked by the surrounding comments.
		engStrings.Add( "loading_1", "LOADING . . ." );
		
		engStrings.Add( "CLEAR", "CLEAR" );
		// A key may contain punctuation; this one is looked up with the exclamation mark included.
		engStrings.Add( "PLAY!", "PLAY!" );
		
		engStrings.Add( "powerup_store", "POWERUP STORE" );
		engStrings.Add( "powerup_info", "POWERUP INFO" );
		engStrings.Add( "powerup_slots", "POWERUPS SLOTS" );
		
		// EQUIP HELP
		engStrings.Add( "help_equip1", "Acorns are used when you buy powerups. You will get Acorns when completing levels. You can also buy extra Acorns from the Store." );
		engStrings.Add( "help_equip2", "You buy a powerup by dragging it to one of the available slots to the right." );
		engStrings.Add( "help_equip3", "You will increase your arsenal of powerups as you find more in different levels." );
		// This help text quotes the CLEAR label inside escaped quotes, so changing the CLEAR text
		// means editing this line as well. The French set does the same with « ENLEVER ».
		engStrings.Add( "help_equip4", "Tapping the \"CLEAR\" button will sell back all your powerups, giving a full refund." );
		engStrings.Add( "help_equip5", "If you tap a powerup icon you will see information about it above." );
		engStrings.Add( "help_equip6", "Only one slot is available from start. You can buy more slots with Acorns." );

		engStrings.Add( "NOT_NOW", "NOT NOW" );
		engStrings.Add( "OK_1", "OK" );
		engStrings.Add( "level_buy", "Unlock this level by finishing the previous levels or you can unlock all levels early now." );
		
		engStrings.Add( "SELECT", "SELECT" );
		
		// LEVEL BADGES HELP
		engStrings.Add( "help_level1", "With these four buttons to the left you select which world to play." );
		// This line quotes the SELECT label, so the two texts have to change together in each
		// language.
		engStrings.Add( "help_level2", "Swipe to pick a level. Tap \"SELECT\" to continue to the Equip screen." );
		engStrings.Add( "help_level3", "The icons on each level image represent \"Badges\" that you can be awarded when you complete it." );
		// help_level4 to help_level8 give one short line for each of the five badge conditions
		// introduced by help_level3.
		engStrings.Add( "help_level4", "Find the powerup." );
		engStrings.Add( "help_level5", "Get a very good score." );
		engStrings.Add( "help_level6", "Be exceptionally fast." );
		engStrings.Add( "help_level7", "Don't take any damage." );
		engStrings.Add( "help_level8", "Finish the level." );
		engStrings.Add( "OK_2", "OK" );
		
		engStrings.Add( "champ1", "AMAZING!" );
		engStrings.Add( "champ2", "You finished all the level objectives. You truly are the greatest Oak Guard ever!" );
		engStrings.Add( "OK_3", "OK" );
		
		engStrings.Add( "fin1", "CONGRATULATIONS!" );
		engStrings.Add( "fin2", "You saved the oak tree, now prove that you are the best Oak Guard ever by completing all the level objectives." );
		
		engStrings.Add( "help_main1", "If you find yourself wondering about something, look for the ?-button." );
		
		//RESTART
		engStrings.Add( "restart_text", "To complete your purchase the game needs to be restarted." );
		engStrings.Add( "RESTART", "RESTART" );
		
		// --BUY--
		// ACHIEVEMENTS
		engStrings.Add( "ACHIEVEMENTS", "ACHIEVEMENTS" );
		
		// The achievement keys run from achieve1 to achieve23 with no gaps in both languages, so a
		// key built as "achieve" plus a number finds an entry for every number from 1 to 23.
		engStrings.Add( "achieve1", "Complete all forest levels" );
		engStrings.Add( "achieve2", "Complete all ruin levels" );
		engStrings.Add( "achieve3", "Complete all snow levels" );
		engStrings.Add( "achieve4", "Complete all lava levels" );
		engStrings.Add( "achieve5", "Complete all levels" );
		// The acorn thresholds appear here only as text; nothing in this class ties them to any
		// counted value.
		engStrings.Add( "achieve6", "Have at least 300 Acorns" );
		engStrings.Add( "achieve7", "Have at least 500 Acorns" );
		engStrings.Add( "achieve8", "Have at least 1000 Acorns" );
		engStrings.Add( "achieve9", "Have at least 2000 Acorns" );
		engStrings.Add( "achieve10", "Find all Power-Ups" );
		engStrings.Add( "achieve11", "Find all hidden areas" );
		engStrings.Add( "achieve12", "Earn a total of 1000 Acorns" );
		engStrings.Add( "achieve13", "Earn a total of 2500 Acorns" );
		engStrings.Add( "achieve14", "Earn a total of 5000 Acorns" );
		engStrings.Add( "achieve15", "Get all Forest world badges" );
		engStrings.Add( "achieve16", "Get all Ruin world badges" );
		engStrings.Add( "achieve17", "Get all Snow world badges" );
		engStrings.Add( "achieve18", "Get all Lava world badges" );
		engStrings.Add( "achieve19", "Get all badges in all worlds" );
		engStrings.Add( "achieve20", "Precision badge on every level" );
		engStrings.Add( "achieve21", "Speedy badge on every level" );
		engStrings.Add( "achieve22", "Fantastic badge on every level" );
		engStrings.Add( "achieve23", "Survive all danger areas" );
		
		// STORE
		engStrings.Add( "buy1", "400 Acorns" );
		// buy1 to buy10 are also consecutive with no gaps in both tables, so a numbered lookup
		// covers 1 to 10.
		engStrings.Add( "buy2", "1000 Acorns" );
		engStrings.Add( "buy3", "1800 Acorns" );
		engStrings.Add( "buy4", "Levels" );
		engStrings.Add( "buy5", "Powerups" );
		engStrings.Add( "buy6", "Powerpack!" );
		engStrings.Add( "buy7", "Remove Ads" );
		engStrings.Add( "buy8", "Unlock all Levels" );
		engStrings.Add( "buy9", "Unlock all Powerups and Slots" );
		engStrings.Add( "buy10", "Unlock all Levels, Powerups, Slots and get 2000 Acorns" );
		
		// --GAME--
		engStrings.Add( "TIME", "TIME:" );
		
		// PAUSE
		engStrings.Add( "PAUSE", "PAUSED . . ." );
		// The suffix groups labels by screen, matching the section comments: _1 for pause, _2 for
		// level complete and _3 for the complete menu. NEXT exists only as NEXT_2.
		engStrings.Add( "MENU_1", "MENU" );
		engStrings.Add( "RESUME_1", "RESUME" );
		engStrings.Add( "RETRY_1", "RETRY" );
		
		// LEVEL COMPLETE
		engStrings.Add( "MENU_2", "MENU" );
		engStrings.Add( "NEXT_2", "NEXT" );
		engStrings.Add( "RETRY_2", "RETRY" );
		
		// INGAME POPUPS
		engStrings.Add( "ingame_equip", "Need powerups?" );
		engStrings.Add( "ingame_story", "Story unlocked!" );
		
		// BADGES TEXT
		engStrings.Add( "badges", "BADGES:" );
		
		engStrings.Add( "complete_label", "LEVEL COMPLETE!" );
		// achieve20 to achieve22 name these badges in their own wording, so renaming a badge here
		// means checking those achievement texts too.
		engStrings.Add( "fantastic", "Fantastic!" );
		engStrings.Add( "speedy", "Speedy!" );
		engStrings.Add( "precision", "Precision!" );
		engStrings.Add( "survived", "Survived!" );
		
		// SCORE HELP
		engStrings.Add( "help_compl1", "Your score and the amount of Acorns you are rewarded depends on how fast you were and how much health you had left." );
		// help_compl2 to help_compl6 carry their leading dash inside the text itself, so they read
		// as list items with no extra formatting. The French set writes "- " with a space.
		engStrings.Add( "help_compl2", "-Find the powerup." );
		engStrings.Add( "help_compl3", "-Finish the level." );
		engStrings.Add( "help_compl4", "-Take no damage." );
		engStrings.Add( "help_compl5", "-Be very fast." );
		engStrings.Add( "help_compl6", "-Get a good score." );
		
		// COMPLETE MENU
		engStrings.Add( "MENU_3", "MENU" );
		engStrings.Add( "RETRY_3", "RETRY" );
		
		// --LAUNCH--
		engStrings.Add( "loading_2", "LOADING . . ." );
		engStrings.Add( "ready", "READY!" );
		engStrings.Add( "START", "START" );
		
		// BADGE HELP OK
		engStrings.Add( "help_ok1", "OK" );
		engStrings.Add( "help_ok2", "OK" );
		engStrings.Add( "help_ok3", "OK" );
		engStrings.Add( "help_ok4", "OK" );
		
		// IN-GAME HELP
		engStrings.Add( "ig_help_1", "You are running along the path towards the goal. Hold anywhere on the screen to stand still." );
		engStrings.Add( "ig_help_2", "Stop to avoid danger. Time it right to get past." );
		engStrings.Add( "ig_help_3", "This is a powerup. After you have found a powerup (and finished the level) you will be able to purchase it with Acorns that you have earned." );
		engStrings.Add( "ig_help_3_2", "If you have powerups equipped, they will show up here on the left.  Just tap to use." );
		engStrings.Add( "ig_help_4", "Grab this giant Acorn stash for a bonus if you complete the level." );
		
		// STORY HELP
		engStrings.Add( "loading_3", "LOADING . . ." );
		engStrings.Add( "story_ready", "I'M READY" );
		
		// STORY SCREENS
		engStrings.Add( "story1", "In the Village everything revolves around the Great Oak, that gives life and power with its magical acorns." );
		engStrings.Add( "story2", "You, a young Oakguard apprentice, are about to take your final test... the Path of Pain." );
		engStrings.Add( "story3", "You passed the test and are now an Oakguard!" );
		engStrings.Add( "story4", "But the joy doesn't last for long. The Great Oak is getting old and is losing its powers." );
		engStrings.Add( "story5", "Your first mission as an Oakguard is to find the Elevated Chief Man in the Ruins of Ruin, and ask for his advice." );
		engStrings.Add( "story6", "The Elevated Chief Man says that you need an acorn from the ancient Mother Tree, to plant at the root of the Great Oak." );
		engStrings.Add( "story7", "But the location of the Mother Tree has been lost for ages. However, it's rumored that there's a map showing the way. It's supposedly carved into a rock at the top of Mount Woe. You have to find it!" );
		engStrings.Add( "story8", "You find the map, and to your surprise..." );
		engStrings.Add( "story9", "...it leads deep into the core of the earth. To get to the Mother Tree, you have to descend through the Lavalands of Death." );
		engStrings.Add( "story10", "You finally reach the Mother Tree. Under its great branches you find an acorn larger and more magnificent than you could ever have imagined." );
		engStrings.Add( "story11", "With its great power you return safely to the Village..." );
		engStrings.Add( "story12", "...where you plant the acorn by the root of the Great Oak." );
		engStrings.Add( "story13", "Not long after, the Great Oak is fully healed and you are off to new adventures." );
	}
	
	/// <summary>
	/// This mirrors SetupEngStrings key for key, in the same order, and the same duplicate-key rule
	/// applies. If an Add failed here after English had succeeded, frenchStrings would be left
	/// partly filled and Awake would stop before choosing a table.
	/// </summary>
	private void SetupFrenchStrings()	{
		// INITIALIZE FRENCH SET
		frenchStrings = new Hashtable();
		
		frenchStrings.Add( "tutorial", "Tutoriel" );
		
		// --MENU--
		// NEWS
		frenchStrings.Add( "free_acorns", "Glands Libres!" );
		// EXIT
		frenchStrings.Add( "NO_1", "NON" );
		frenchStrings.Add( "YES_1", "OUI" );
		// French typography puts a space before ? and !, so these texts differ in spacing from the
		// English ones; keep that spacing when editing them.
		frenchStrings.Add( "exit_question", "Voulez-vous vraiment quitter ?" );
		
		frenchStrings.Add( "ABOUT", "INFOS" );
		frenchStrings.Add( "BACK_1", "RETOUR" );
		frenchStrings.Add( "LEVELS", "NIVEAUX" );
		frenchStrings.Add( "EULA", "CLUF" );
		frenchStrings.Add( "PP", "Charte de confidentialité et politique d'usage des cookies" );
		frenchStrings.Add( "ToS", "Conditions" );
		
		frenchStrings.Add( "EULA_Label1", "En achetant et/ou en utilisant cette application, vous acceptez les termes du Contrat de Licence Utilisateur Final ainsi que la Charte de confidentialité et les Conditions d'utilisation de Pinegrove." );
		frenchStrings.Add( "EULA_Label2", "Toucher l'un de ces boutons vous fera quitter le jeu et lancera le navigateur Internet. Des frais d'affiliation peuvent s'appliquer." );
		
		// --
		frenchStrings.Add( "BACK_3", "RETOUR" );
		frenchStrings.Add( "STORE", "MAGASIN" );
		frenchStrings.Add( "equip_1", "Il vous faut plus de glands pour acheter ce power-up." );
		frenchStrings.Add( "equip_2", "Gagnez plus de glands en complétant les niveaux. Vous pouvez également en acheter dès à présent." );
		
		frenchStrings.Add( "loading_1", "CHARGEMENT . . ." );
		
		frenchStrings.Add( "CLEAR", "ENLEVER" );
		frenchStrings.Add( "PLAY!", "JOUER !" );
		
		frenchStrings.Add( "powerup_store", "MAGASIN DE POWER-UPS" );
		frenchStrings.Add( "powerup_info", "INFOS POWER-UP" );
		frenchStrings.Add( "powerup_slots", "CASES DES POWER-UPS" );
		
		frenchStrings.Add( "help_equip1", "Vous dépensez des glands lorsque vous achetez des power-ups. Remportez plus de glands en complétant les niveaux. Vous pouvez également acheter des glands supplémentaires au magasin." );
		frenchStrings.Add( "help_equip2", "Achetez un power-up en le faisant glisser sur l'une des cases vides à droite." );
		frenchStrings.Add( "help_equip3", "Vous augmenterez votre arsenal de power-ups en en trouvant plus dans les différents niveaux." );
		// The guillemets and accented letters are written directly as Unicode characters, so the
		// source file must be saved in an encoding that preserves them.
		frenchStrings.Add( "help_equip4", "Toucher le bouton « ENLEVER » revendra tous vos power-ups et vous remboursera complètement." );
		frenchStrings.Add( "help_equip5", "Si vous touchez l'icône d'un power-up, vous pourrez consulter des informations à son propos." );
		frenchStrings.Add( "help_equip6", "Une seule case est disponible pour commencer. Vous pouvez en acheter d'autres avec des glands." );
		
		frenchStrings.Add( "NOT_NOW", "PAS MAINTENANT" );
		frenchStrings.Add( "OK_1", "OK" );
		frenchStrings.Add( "level_buy", "Déverrouillez ce niveau en complétant les niveaux précédents ou déverrouillez tous les niveaux dès à présent." );
		
		frenchStrings.Add( "SELECT", "SÉLECTIONNER" );
		
		frenchStrings.Add( "help_level1", "Sélectionnez quel monde jouer avec ces quatre boutons à gauche." );
		frenchStrings.Add( "help_level2", "Balayez l'écran pour choisir un niveau. Touchez « SÉLECTIONNER » pour continuer vers l'écran d'équipement." );
		frenchStrings.Add( "help_level3", "Les icônes sur les images des niveaux représentent les « insignes » que vous pouvez remporter en les complétant. " );
		frenchStrings.Add( "help_level4", "Trouvez le power-up. " );
		frenchStrings.Add( "help_level5", "Obtenez un très bon score." );
		frenchStrings.Add( "help_level6", "Soyez exceptionnellement rapide." );
		frenchStrings.Add( "help_level7", "Ne subissez aucun dommage. " );
		frenchStrings.Add( "help_level8", "Complétez le niveau." );
		frenchStrings.Add( "OK_2", "OK" );
		
		frenchStrings.Add( "champ1", "INCROYABLE !" );
		frenchStrings.Add( "champ2", "Vous avez atteint tous les objectifs des niveaux. Vous êtes véritablement le plus grand gardien du chêne !" );
		frenchStrings.Add( "OK_3", "OK" );
		
		frenchStrings.Add( "fin1", "FÉLICITATIONS !" );
		frenchStrings.Add( "fin2", "Vous avez sauvé le chêne, prouvez maintenant que vous êtes le plus grand gardien du chêne en atteignant tous les objectifs des niveaux." );
		
		frenchStrings.Add( "help_main1", "Si vous avez des questions, cherchez le bouton « ? »" );
		
		frenchStrings.Add( "restart_text", "Pour compléter le déverrouillage de tous les niveaux, le jeu doit être relancé." );
		frenchStrings.Add( "RESTART", "RECOMMENCER" );
		
		frenchStrings.Add( "ACHIEVEMENTS", "SUCCÈS" );
		
		frenchStrings.Add( "achieve1", "Terminer tous les niveaux de la forêt" );
		frenchStrings.Add( "achieve2", "Terminer tous les niveaux des ruines" );
		frenchStrings.Add( "achieve3", "Terminer tous les niveaux de neige" );
		frenchStrings.Add( "achieve4", "Terminer tous les niveaux de lave" );
		frenchStrings.Add( "achieve5", "Terminer tous les niveaux " );
		frenchStrings.Add( "achieve6", "Disposer d'au moins 300 glands" );
		frenchStrings.Add( "achieve7", "Disposer d'au moins 500 glands" );
		// French texts group thousands with a space, as in 1 000, so each language fixes its
		// number format inside the text rather than formatting numbers at run time.
		frenchStrings.Add( "achieve8", "Disposer d'au moins 1 000 glands" );
		frenchStrings.Add( "achieve9", "Disposer d'au moins 2 000 glands" );
		frenchStrings.Add( "achieve10", "Trouver tous les power-ups" );
		frenchStrings.Add( "achieve11", "Trouver toutes les zones secrètes" );
		frenchStrings.Add( "achieve12", "Remporter un total de 1 000 glands" );
		frenchStrings.Add( "achieve13", "Remporter un total de 2 500 glands" );
		frenchStrings.Add( "achieve14", "Remporter un total de 5 000 glands" );
		frenchStrings.Add( "achieve15", "Gagner tous les insignes du monde de la forêt" );
		frenchStrings.Add( "achieve16", "Gagner tous les insignes du monde des ruines" );
		frenchStrings.Add( "achieve17", "Gagner tous les insignes du monde de neige" );
		frenchStrings.Add( "achieve18", "Gagner tous les insignes du monde de lave" );
		frenchStrings.Add( "achieve19", "Gagner tous les insignes de chaque monde" );
		frenchStrings.Add( "achieve20", "Insigne Précision pour chaque niveau" );
		frenchStrings.Add( "achieve21", "Insigne Vitesse pour chaque niveau" );
		frenchStrings.Add( "achieve22", "Insigne Fantastique pour chaque niveau" );
		frenchStrings.Add( "achieve23", "Insigne Survie pour chaque zone de danger" );
		
		// STORE
		frenchStrings.Add( "buy1", "400 glands" );
		frenchStrings.Add( "buy2", "1 000 glands" );
		frenchStrings.Add( "buy3", "1 800 glands" );
		frenchStrings.Add( "buy4", "Niveaux" );
		frenchStrings.Add( "buy5", "Power-ups" );
		frenchStrings.Add( "buy6", "Powerpack !" );
		frenchStrings.Add( "buy7", "Supprimer les publicités" );
		frenchStrings.Add( "buy8", "Déverrouiller tous les niveaux" );
		frenchStrings.Add( "buy9", "Déverrouiller tous les power-ups et tous les emplacements" );
		frenchStrings.Add( "buy10", "Déverrouiller tous les power-ups, tous les emplacements et obtenir 2 000 glands" );
		
		// --GAME--
		frenchStrings.Add( "TIME", "TEMPS :" );
		
		// PAUSE
		frenchStrings.Add( "PAUSE", "PAUSE . . ." );
		frenchStrings.Add( "MENU_1", "MENU" );
		frenchStrings.Add( "RESUME_1", "REPRENDRE" );
		frenchStrings.Add( "RETRY_1", "RÉESSAYER" );
		
		// LEVEL COMPLETE
		frenchStrings.Add( "MENU_2", "MENU" );
		frenchStrings.Add( "NEXT_2", "SUIVANT" );
		frenchStrings.Add( "RETRY_2", "RÉESSAYER" );
		
		// INGAME POPUPS
		frenchStrings.Add( "ingame_equip", "Besoin de power-ups ?" );
		frenchStrings.Add( "ingame_story", "Épisode déverrouillé !" );
		
		frenchStrings.Add( "badges", "INSIGNES : " );
		
		frenchStrings.Add( "complete_label", "NIVEAU COMPLÉTÉ !" );
		frenchStrings.Add( "fantastic", "Fantastique !" );
		frenchStrings.Add( "speedy", "Vitesse !" );
		frenchStrings.Add( "precision", "Précision !" );
		frenchStrings.Add( "survived", "Survie !" );
		
		frenchStrings.Add( "help_compl1", "Votre score et la quantité de glands que vous remportez dépendent de votre vitesse et du montant de santé restant." );
		frenchStrings.Add( "help_compl2", "- Trouvez le power-up." );
		frenchStrings.Add( "help_compl3", "- Complétez le niveau." );
		frenchStrings.Add( "help_compl4", "- Ne subissez aucun dommage. " );
		frenchStrings.Add( "help_compl5", "- Soyez exceptionnellement rapide." );
		frenchStrings.Add( "help_compl6", "- Obtenez un très bon score." );
		
		// COMPLETE MENU
		frenchStrings.Add( "MENU_3", "MENU" );
		frenchStrings.Add( "RETRY_3", "RÉESSAYER" );
		
		// --LAUNCH--
		frenchStrings.Add( "loading_2", "CHARGEMENT . . ." );
		frenchStrings.Add( "ready", "ATTENTION !" );
		frenchStrings.Add( "START", "COMMENCER" );
		
		// BADGE HELP OK
		frenchStrings.Add( "help_ok1", "OK" );
		frenchStrings.Add( "help_ok2", "OK" );
		frenchStrings.Add( "help_ok3", "OK" );
		frenchStrings.Add( "help_ok4", "OK" );
		
		// IN-GAME HELP
		frenchStrings.Add( "ig_help_1", "Vous courez le long du chemin jusqu'à l'objectif. Maintenez enfoncé n'importe où à l'écran pour rester immobile." );
		frenchStrings.Add( "ig_help_2", "Arrêtez-vous pour éviter les dangers. Repartez au bon moment pour passer. " );
		frenchStrings.Add( "ig_help_3","Ceci est un power-up. Après avoir trouvé un power-up (et complété le niveau), vous pourrez l'acheter avec les glands que vous avez remportés. " );
		frenchStrings.Add( "ig_help_3_2","Si vous avez équipé des power-ups, ils seront affichés ici, à gauche. Touchez-les tout simplement pour les utiliser." );
		frenchStrings.Add( "ig_help_4","Récupérez ce gland géant pour remporter un bonus si vous complétez le niveau. " );
		
		// STORY HELP
		frenchStrings.Add( "loading_3", "CHARGEMENT . . ." );
		frenchStrings.Add( "story_ready", "JE SUIS PRÊT" );
		
		// STORY SCREENS
		frenchStrings.Add( "story1", "Au village, tout tourne autour du Grand chêne. C'est lui qui, par ses glands magiques, est source de toute vie." );
		frenchStrings.Add( "story2", "Vous, un jeune gardien du chêne apprenti, allez subir votre dernier examen... La Voie du malheur." );
		frenchStrings.Add( "story3", "Vous avez réussi l'examen et êtes maintenant un vrai gardien du chêne !" );
		frenchStrings.Add( "story4", "Mais la joie est de courte durée. Le Grand chêne se fait vieux et perd ses pouvoirs." );
		frenchStrings.Add( "story5", "Votre première mission en tant que gardien du chêne est de trouver le Grand-maître des cimes dans les Ruines de la ruine, et de lui demander conseil." );
		frenchStrings.Add( "story6", "Le Grand-maître des cimes dit qu'il vous faut un gland de l'Arbre mère, qu'il vous faudra planter aux racines du Grand chêne." );
		frenchStrings.Add( "story7", "Mais, depuis des siècles, plus personne ne sait où se trouve l'Arbre mère. On raconte toutefois qu'une carte indique son emplacement. Elle serait sculptée sur un rocher au sommet du mont Misère. Vous devez la trouver !" );
		frenchStrings.Add( "story8", "Vous découvrez la carte, et à votre grande surprise..." );
		frenchStrings.Add( "story9", "...elle conduit loin au centre de la terre. Pour trouver l'Arbre mère, vous devrez descendre par les Coulées de lave de la mort." );
		frenchStrings.Add( "story10", "Vous avez enfin atteint l'Arbre Mère. Et sous ses branches majestueuses, vous trouvez un gland plus gros et plus magnifique que vous n'auriez pu l'imaginer." );
		frenchStrings.Add( "story11", "Vous ramenez tranquillement son impressionnante puissance au village..." );
		frenchStrings.Add( "story12", "...où vous plantez le gland aux racines du Grand chêne." );
		// story13 is the last key added; anything added after it must also go into
		// SetupEngStrings.
		frenchStrings.Add( "story13", "Peu après, le Grand chêne est totalement rétabli et vous repartez vers de nouvelles aventures." );
	}
}
