/*
 * Defines an asset for one encounter response step. Each section pairs an on/off flag with its
 * settings and a link to a follow-up action asset, so assets chain into a graph. Choices hold a
 * list of responses and a list of actions, and a luck draw links up to four results to actions.
 * The code that runs these steps does not appear here.
 */
using UnityEngine;

[CreateAssetMenu()]
public class EncounterResponseAction : ScriptableObject
{
	[Header ("Karma")]
	public bool affectsKarma;
	public int karmaValue;

	[Header ("Text Action")]
	public bool textAction;
	public string textDescriptionText;
	public EncounterResponseAction afterTextAction = null;

	[Header ("Choices Action")]
	public bool choicesAction;
	public string choicesDescriptionText;
	public string[] responses;
	public EncounterResponseAction[] actions;

	[Header ("Gain Card Action")]
	public bool gainCardAction;
	public string gainDescriptionText; 
	/// <summary>
	/// Field initializers like this give the default value for newly created assets.
	/// </summary>
	public int gainCardCount = 1;
	public EncounterResponseAction afterGainAction = null;

	[Header ("Reward Action")]
	public bool rewardAction;
	public string rewardDescriptionText;
	public bool rewardGold;
	public int goldAmount = 10;
	public bool rewardGems;
	public int gemsAmount = 1;
	public bool rewardHeal;
	public int healAmount = 10;
	public bool rewardDamage;
	public int damageAmount = 10;
	public bool rewardUnlockCard;
	public EncounterCardDefinition cardToUnlock;
	public bool curse;
	public int curseDamage = 5;
	public int curseDuration = 5;
	public bool bless;
	public int blessHeal = 5;	
	public int blessDuration = 5;
	public bool stealCards;
	public int stealAmount = 1;
	public EncounterResponseAction afterRewardAction = null;

	[Header ("Battle Action")]
	public bool battleAction;
	public string battleDescriptionText;
	public EnemyPack enemyPack;
	public EncounterResponseAction afterBattleAction;

	[Header ("Luck Draw Action")]
	public bool luckDrawAction;

	public enum LUCK_DRAW_RESULT
	{
		SUCCESS,
		FAILURE,
		HUGE_SUCCESS,
		HUGE_FAILURE,
	}

	/// <summary>
	/// Each of the four pairs links a LUCK_DRAW_RESULT to the action asset for that result.
	/// </summary>
	public LUCK_DRAW_RESULT luckDrawResult1;
	public EncounterResponseAction luckDrawAction1;
	public LUCK_DRAW_RESULT luckDrawResult2;
	public EncounterResponseAction luckDrawAction2;
	public LUCK_DRAW_RESULT luckDrawResult3;
	public EncounterResponseAction luckDrawAction3;
	public LUCK_DRAW_RESULT luckDrawResult4;
	public EncounterResponseAction luckDrawAction4;
}
