/*
 * An asset holding the chest questicities. A quest uses the one with the highest quest number
 * not above its own, so quests past the last questicity keep the last one.
 */
using UnityEngine;

[CreateAssetMenu]
public class ChestQuesticityManager : ScriptableObject
{
	public ChestQuesticity[] questicities;

	public ChestQuesticity GetChestQuesticityByQuestNumber(int questNumber)
	{
		ChestQuesticity result = null;
		foreach (var questicity in questicities){
			if (questicity.questNumber <= questNumber && (result == null || questicity.questNumber > result.questNumber))
				result = questicity;
		}
		return result;
	}
}
