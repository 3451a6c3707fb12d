/*
 * Scales encounter rewards and heal or damage values by quest number.
 */
using UnityEngine;

public static class Calculations {

	public static int GetEncounterGoldRewardInQuest (int reward, int questNumber) {
		// A reward of 40 in quest 3 gives 120.
		return reward * questNumber;
	}

	public static int GetEncounterGemsRewardInQuest (int reward, int questNumber) {
		// Integer division steps the multiplier: quests 1–4 use ×1 and 5–9 use ×2, so reward 3 in
		// quest 12 gives 9.
		return (1 + questNumber / 5) * reward;
	}

	public static int GetEncounterHealDmgInQuest (int hpChange, int questNumber) {
		// Each quest after the first adds 50%, so a value of 6 in quest 3 becomes 12.
		int multiplier = 100 + (questNumber-1) * 50;
		float factor = (float) multiplier / 100f;
		return Mathf.RoundToInt (hpChange * factor);
	}

}
