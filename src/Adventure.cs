using UnityEngine;

public class Adventure : MonoBehaviour
{
	public enum END
	{
		NONE,
		DIED,
		FINISHED,
	}

	public QuestDefinition Quest { get; private set; }
	public EnemyPack EnemyPack { get; private set; }

	// how the last adventure ended, kept for the main menu (it sets it back to NONE once shown)
	public END End { get; set; }

	public void StartQuest(QuestDefinition quest)
	{
		Quest = quest;
		End = END.NONE;
		// the quest goes straight to its final encounter's battle
		EnemyPack = quest.finalEncounterCard.action.enemyPack;
		Player.Quests.SetEncounterCardKnownAboutInQuest(quest.questNumber, quest.finalEncounterCard.id);
		Player.AdventureAvatar.Health = Player.AdventureAvatar.MaxHealth;
	}

	public void BattleWon()
	{
		End = END.FINISHED;
		Player.Quests.QuestFinished(Quest.questNumber);
	}

	public void BattleLost()
	{
		End = END.DIED;
	}
}
