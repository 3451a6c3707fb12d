/*
 * A ScriptableObject asset describing one quest: its number, art, text, encounter card pool, final
 * encounter, locked cards and the allowed range for the quest's card count.
 */
using UnityEngine;

/// <summary>
/// CreateAssetMenu lets designers create these assets from the editor's Create menu.
/// </summary>
[CreateAssetMenu]
public class QuestDefinition : ScriptableObject {
	
	public int questNumber;
	public Sprite image;
	public float imageOffset;

	public string name;
	public string description;

	public EncounterCardDefinition[] encounterCards;
	public EncounterCardDefinition finalEncounterCard;
	public EncounterCardDefinition[] lockedCards;

	public int minCardsInQuest = 8;
	public int maxCardsInQuest = 12;

	/// <summary>
	/// Cards are matched by id rather than by reference, so two different assets with the same id
	/// count as locked.
	/// </summary>
	public bool IsCardLockedByDefinition (EncounterCardDefinition definition) {
		foreach (var lockedDefinition in lockedCards) {
			if (lockedDefinition.id == definition.id) {
				return true;
			}
		}
		return false;
	}

}
