/*
 * Fills static lookup tables in Awake for other code to read without a reference to this
 * component, so it must run before any reader. The per-level arrays have 41 entries, so levels 1
 * to 40 index them directly and index 0 is never assigned.
 */
using UnityEngine;

[System.Serializable]
public class LevelsClass : MonoBehaviour {

	/// <summary>
	/// Two integer values for each level; in every entry speedy is less than or equal to levelPar,
	/// and equal only at level 1.
	/// </summary>
	[System.NonSerialized]
	 public static int[] levelPar;
	[System.NonSerialized]
	 public static int[] speedy;
	/// <summary>
	/// One string ID for each level, read by level number.
	/// </summary>
	[System.NonSerialized]
	 public static string[] leaderboardIDs;
	/// <summary>
	/// Six numeric strings in ascending order at indices 1 to 6; index 0 stays null.
	/// </summary>
	[System.NonSerialized]
	 public static string[] powerupsList;
	/// <summary>
	/// Ten integers at indices 0 to 9, not in sorted order (36 comes after 37, and 30 is last), so
	/// readers must not assume an order.
	/// </summary>
	[System.NonSerialized]
	 public static int[] hiddenList;
	/// <summary>
	/// Nine integers at indices 0 to 8, in ascending order.
	/// </summary>
	[System.NonSerialized]
	 public static int[] dangerList;

	public virtual void Awake () {
		// Index 0 of both arrays stays 0 because filling starts at 1.
		levelPar = new int[41];
		speedy = new int[41];
		levelPar[1] = 19; speedy[1] = 19;
		levelPar[2] = 23; speedy[2] = 22;
		levelPar[3] = 43; speedy[3] = 41;
		levelPar[4] = 39; speedy[4] = 33;
		levelPar[5] = 40; speedy[5] = 34;
		levelPar[6] = 49; speedy[6] = 42;
		levelPar[7] = 46; speedy[7] = 42;
		levelPar[8] = 66; speedy[8] = 62;
		levelPar[9] = 80; speedy[9] = 53;
		levelPar[10] = 70; speedy[10] = 67;
		levelPar[11] = 54; speedy[11] = 47;
		levelPar[12] = 62; speedy[12] = 56;
		levelPar[13] = 49; speedy[13] = 46;
		levelPar[14] = 61; speedy[14] = 55;
		levelPar[15] = 64; speedy[15] = 57;
		levelPar[16] = 70; speedy[16] = 56;
		levelPar[17] = 62; speedy[17] = 58;
		levelPar[18] = 82; speedy[18] = 77;
		levelPar[19] = 81; speedy[19] = 75;
		levelPar[20] = 49; speedy[20] = 42;
		levelPar[21] = 67; speedy[21] = 60;
		levelPar[22] = 40; speedy[22] = 34;
		levelPar[23] = 41; speedy[23] = 36;
		levelPar[24] = 91; speedy[24] = 86;
		levelPar[25] = 51; speedy[25] = 40;
		levelPar[26] = 49; speedy[26] = 42;
		levelPar[27] = 52; speedy[27] = 44;
		levelPar[28] = 80; speedy[28] = 73;
		levelPar[29] = 76; speedy[29] = 70;
		levelPar[30] = 64; speedy[30] = 59;
		levelPar[31] = 44; speedy[31] = 36;
		levelPar[32] = 59; speedy[32] = 48;
		levelPar[33] = 85; speedy[33] = 76;
		levelPar[34] = 58; speedy[34] = 51;
		levelPar[35] = 61; speedy[35] = 48;
		levelPar[36] = 52; speedy[36] = 51;
		levelPar[37] = 76; speedy[37] = 74;
		levelPar[38] = 99; speedy[38] = 86;
		levelPar[39] = 85; speedy[39] = 80;
		levelPar[40] = 82; speedy[40] = 72;
		
		// Index 0 is never assigned and stays null.
		leaderboardIDs = new string[41];
		
		leaderboardIDs[1] = "LEADERBOARD_ID_1";
		leaderboardIDs[2] = "LEADERBOARD_ID_2";
		leaderboardIDs[3] = "LEADERBOARD_ID_3";
		leaderboardIDs[4] = "LEADERBOARD_ID_4";
		leaderboardIDs[5] = "LEADERBOARD_ID_5";
		leaderboardIDs[6] = "LEADERBOARD_ID_6";
		leaderboardIDs[7] = "LEADERBOARD_ID_7";
		leaderboardIDs[8] = "LEADERBOARD_ID_8";
		leaderboardIDs[9] = "LEADERBOARD_ID_9";
		leaderboardIDs[10] = "LEADERBOARD_ID_10";
		leaderboardIDs[11] = "LEADERBOARD_ID_11";
		leaderboardIDs[12] = "LEADERBOARD_ID_12";
		leaderboardIDs[13] = "LEADERBOARD_ID_13";
		leaderboardIDs[14] = "LEADERBOARD_ID_14";
		leaderboardIDs[15] = "LEADERBOARD_ID_15";
		leaderboardIDs[16] = "LEADERBOARD_ID_16";
		leaderboardIDs[17] = "LEADERBOARD_ID_17";
		leaderboardIDs[18] = "LEADERBOARD_ID_18";
		leaderboardIDs[19] = "LEADERBOARD_ID_19";
		leaderboardIDs[20] = "LEADERBOARD_ID_20";
		leaderboardIDs[21] = "LEADERBOARD_ID_21";
		leaderboardIDs[22] = "LEADERBOARD_ID_22";
		leaderboardIDs[23] = "LEADERBOARD_ID_23";
		leaderboardIDs[24] = "LEADERBOARD_ID_24";
		leaderboardIDs[25] = "LEADERBOARD_ID_25";
		leaderboardIDs[26] = "LEADERBOARD_ID_26";
		leaderboardIDs[27] = "LEADERBOARD_ID_27";
		leaderboardIDs[28] = "LEADERBOARD_ID_28";
		leaderboardIDs[29] = "LEADERBOARD_ID_29";
		leaderboardIDs[30] = "LEADERBOARD_ID_30";
		leaderboardIDs[31] = "LEADERBOARD_ID_31";
		leaderboardIDs[32] = "LEADERBOARD_ID_32";
		leaderboardIDs[33] = "LEADERBOARD_ID_33";
		leaderboardIDs[34] = "LEADERBOARD_ID_34";
		leaderboardIDs[35] = "LEADERBOARD_ID_35";
		leaderboardIDs[36] = "LEADERBOARD_ID_36";
		leaderboardIDs[37] = "LEADERBOARD_ID_37";
		leaderboardIDs[38] = "LEADERBOARD_ID_38";
		leaderboardIDs[39] = "LEADERBOARD_ID_39";
		leaderboardIDs[40] = "LEADERBOARD_ID_40";
		
		powerupsList = new string[7];
		
		powerupsList[1] = "3";
		powerupsList[2] = "7";
		powerupsList[3] = "13";
		powerupsList[4] = "17";
		powerupsList[5] = "23";
		powerupsList[6] = "27";
		
		hiddenList = new int[10];
		
		hiddenList[0] = 7;
		hiddenList[1] = 12;
		hiddenList[2] = 15;
		hiddenList[3] = 24;
		hiddenList[4] = 25;
		hiddenList[5] = 28;
		hiddenList[6] = 34;
		hiddenList[7] = 37;
		hiddenList[8] = 36;
		hiddenList[9] = 30;
		
		dangerList = new int[9];
		
		dangerList[0] = 9;
		dangerList[1] = 12;
		dangerList[2] = 17;
		dangerList[3] = 23;
		dangerList[4] = 25;
		dangerList[5] = 28;
		dangerList[6] = 29;
		dangerList[7] = 32;
		dangerList[8] = 37;
		
	}
}
