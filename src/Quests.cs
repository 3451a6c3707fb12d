using UnityEngine;
using System.Collections.Generic;
using static BrivaVia.Lantelin;

public class Quests : MonoBehaviour
{
	private bool initialized;
	private int highestQuestNumber = 1;
	private Dictionary<int, List<int>> knownEncounterCards = new Dictionary<int, List<int>>();

	public int HighestQuestNumber
	{
		get
		{
			Initialize();
			return highestQuestNumber;
		}
	}

	private void Initialize()
	{
		if (!initialized){
			initialized = true;
			if (Saver.Game.Exists("Quests.HighestQuestNumber"))
				highestQuestNumber = Saver.Game.Load<int>("Quests.HighestQuestNumber");
		}
	}

	public void QuestFinished(int questNumber)
	{
		Initialize();
		if (questNumber + 1 > highestQuestNumber){
			highestQuestNumber = questNumber + 1;
			Saver.Game.Save(highestQuestNumber, "Quests.HighestQuestNumber");
		}
	}

	#region Known encounter cards

	private List<int> GetKnownEncounterCards(int questNumber)
	{
		if (!knownEncounterCards.ContainsKey(questNumber))
			knownEncounterCards[questNumber] = Saver.Game.LoadList<int>("Quests.KnownCards_" + questNumber);
		return knownEncounterCards[questNumber];
	}

	public bool IsEncounterCardKnownAboutInQuest(int questNumber, int cardId)
	{
		return GetKnownEncounterCards(questNumber).Contains(cardId);
	}

	public void SetEncounterCardKnownAboutInQuest(int questNumber, int cardId)
	{
		List<int> known = GetKnownEncounterCards(questNumber);
		if (!known.Contains(cardId)){
			known.Add(cardId);
			Saver.Game.Save(known, "Quests.KnownCards_" + questNumber);
		}
	}

	#endregion
}
