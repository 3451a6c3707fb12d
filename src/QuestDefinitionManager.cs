/*
 * An asset holding all quest definitions, found by number.
 */
using UnityEngine;

[CreateAssetMenu]
public class QuestDefinitionManager : ScriptableObject {
	public QuestDefinition[] quests;

	/// <summary>
	/// This is a linear scan that returns the first match, or null when no quest has that number.
	/// </summary>
	public QuestDefinition GetQuestByNumber(int questNumber) {
		foreach (var definition in quests) {
			if (definition.questNumber == questNumber) {
				return definition;
			}
		}
		return null;
	}
}
