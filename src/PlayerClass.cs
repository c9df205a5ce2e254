/*
 * Fills static per-level stat tables once in Awake so other code can read them through the class
 * without an instance. Each array has 26 entries and is indexed directly by level 1 to 25, leaving
 * index 0 at zero. Until Awake runs, the arrays are null.
 */
using UnityEngine;

[System.Serializable]
public class PlayerClass : MonoBehaviour {

	public static int[] pLevelXP;
	public static int[] pPowerSlots;
	public static int[] pPowerSkill;
	public static int[] pHP;
	public static float[] pSpeed;
	
	// Use this for initialization
	public void Awake () {
	
		// All five arrays share the same indexing, so a level reads the same slot in each.
		pLevelXP = new int[26];
		pHP = new int[26];
		pPowerSlots = new int[26];
		pPowerSkill = new int[26];
		pSpeed = new float[26];
		
		pLevelXP[1] = 0;
		pHP[1] = 100;
		pPowerSlots[1] = 2;
		pPowerSkill[1] = 1;
		pSpeed[1] = .5f;
		
		// pLevelXP steps by 100 up to level 10 (1000) and by 200 after that, ending at 4000 at
		// level 25.
		pLevelXP[2] = 200;
		pHP[2] = 101;
		pPowerSlots[2] = 2;
		pPowerSkill[2] = 1;
		pSpeed[2] = .5f;

		pLevelXP[3] = 300;
		pHP[3] = 102;
		pPowerSlots[3] = 2;
		pPowerSkill[3] = 1;
		pSpeed[3] = .5f;

		pLevelXP[4] = 400;
		pHP[4] = 103;
		pPowerSlots[4] = 2;
		pPowerSkill[4] = 1;
		pSpeed[4] = .51f;
		
		// Level 5 is the first step up: three power slots and power skill 2.
		pLevelXP[5] = 500;
		pHP[5] = 105;
		pPowerSlots[5] = 3;
		pPowerSkill[5] = 2;
		pSpeed[5] = .51f;

		pLevelXP[6] = 600;
		pHP[6] = 106;
		pPowerSlots[6] = 3;
		pPowerSkill[6] = 2;
		pSpeed[6] = .51f;

		pLevelXP[7] = 700;
		pHP[7] = 107;
		pPowerSlots[7] = 3;
		pPowerSkill[7] = 2;
		pSpeed[7] = .52f;

		pLevelXP[8] = 800;
		pHP[8] = 108;
		pPowerSlots[8] = 3;
		pPowerSkill[8] = 2;
		pSpeed[8] = .52f;

		pLevelXP[9] = 900;
		pHP[9] = 109;
		pPowerSlots[9] = 3;
		pPowerSkill[9] = 2;
		pSpeed[9] = .52f;

		// Level 10 reaches four power slots, the most any level gives. Power skill then rises by
		// one at levels 15 and 20, to a top of 5.
		pLevelXP[10] = 1000;
		pHP[10] = 111;
		pPowerSlots[10] = 4;
		pPowerSkill[10] = 3;
		pSpeed[10] = .53f;

		pLevelXP[11] = 1200;
		pHP[11] = 112;
		pPowerSlots[11] = 4;
		pPowerSkill[11] = 3;
		pSpeed[11] = .53f;

		pLevelXP[12] = 1400;
		pHP[12] = 113;
		pPowerSlots[12] = 4;
		pPowerSkill[12] = 3;
		pSpeed[12] = .53f;

		pLevelXP[13] = 1600;
		pHP[13] = 114;
		pPowerSlots[13] = 4;
		pPowerSkill[13] = 3;
		pSpeed[13] = .54f;

		pLevelXP[14] = 1800;
		pHP[14] = 115;
		pPowerSlots[14] = 4;
		pPowerSkill[14] = 3;
		pSpeed[14] = .54f;

		pLevelXP[15] = 2000;
		pHP[15] = 117;
		pPowerSlots[15] = 4;
		pPowerSkill[15] = 4;
		pSpeed[15] = .54f;
		
		pLevelXP[16] = 2200;
		pHP[16] = 118;
		pPowerSlots[16] = 4;
		pPowerSkill[16] = 4;
		pSpeed[16] = .55f;
		
		pLevelXP[17] = 2400;
		pHP[17] = 119;
		pPowerSlots[17] = 4;
		pPowerSkill[17] = 4;
		pSpeed[17] = .55f;
		
		pLevelXP[18] = 2600;
		pHP[18] = 120;
		pPowerSlots[18] = 4;
		pPowerSkill[18] = 4;
		pSpeed[18] = .55f;
		
		pLevelXP[19] = 2800;
		pHP[19] = 121;
		pPowerSlots[19] = 4;
		pPowerSkill[19] = 4;
		pSpeed[19] = .56f;
				
		pLevelXP[20] = 3000;
		pHP[20] = 123;
		pPowerSlots[20] = 4;
		pPowerSkill[20] = 5;
		pSpeed[20] = .56f;
		
		pLevelXP[21] = 3200;
		pHP[21] = 124;
		pPowerSlots[21] = 4;
		pPowerSkill[21] = 5;
		pSpeed[21] = .56f;
		
		pLevelXP[22] = 3400;
		pHP[22] = 125;
		pPowerSlots[22] = 4;
		pPowerSkill[22] = 5;
		pSpeed[22] = .57f;
		
		pLevelXP[23] = 3600;
		pHP[23] = 126;
		pPowerSlots[23] = 4;
		pPowerSkill[23] = 5;
		pSpeed[23] = .57f;
		
		pLevelXP[24] = 3800;
		pHP[24] = 127;
		pPowerSlots[24] = 4;
		pPowerSkill[24] = 5;
		pSpeed[24] = .57f;
		
		// Across the table, pHP climbs from 100 to 130 and pSpeed from .5 to .58.
		pLevelXP[25] = 4000;
		pHP[25] = 130;
		pPowerSlots[25] = 4;
		pPowerSkill[25] = 5;
		pSpeed[25] = .58f;
	}
}
