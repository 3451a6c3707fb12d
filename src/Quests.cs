/*
 * Records quest progress in Saver.Game: the number after the highest quest finished (1 when
 * nothing is saved) and, for each quest, a list of encounter card ids marked as known.
 */
using UnityEngine;
using System.Collections.Generic;
using static BrivaVia.Lantelin;

public class Quests : MonoBehaviour
{
	public int HighestQuestNumber
	{
		get
		{
			return Saver.Game.Exists("Quests.HighestQuestNumber") ? Saver.Game.Load<int>("Quests.HighestQuestNumber") : 1;
		}
	}

	public void QuestFinished(int questNumber)
	{
		// This only ever raises the saved number. Finishing quest 3 saves 4 when the stored number
		// is 3 or lower, and finishing an older quest changes nothing.
		if (questNumber + 1 > HighestQuestNumber)
			Saver.Game.Save(questNumber + 1, "Quests.HighestQuestNumber");
	}

	#region Known encounter cards

	public bool IsEncounterCardKnownAboutInQuest(int questNumber, int cardId)
	{
		return Saver.Game.LoadList<int>("Quests.KnownCards_" + questNumber).Contains(cardId);
	}

	public void SetEncounterCardKnownAboutInQuest(int questNumber, int cardId)
	{
		List<int> known = Saver.Game.LoadList<int>("Quests.KnownCards_" + questNumber);
		if (!known.Contains(cardId)){
			known.Add(cardId);
			Saver.Game.Save(known, "Quests.KnownCards_" + questNumber);
		}
	}

	#endregion
}
