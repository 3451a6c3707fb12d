/*
 * An asset telling which gain cards a chest can hold from a quest number on.
 */
using UnityEngine;

[CreateAssetMenu]
public class ChestQuesticity : ScriptableObject
{
	public int questNumber;
	public GainCardDefinition[] availableCards;

	public GainCardDefinition GetRandomAvailableCard()
	{
		return availableCards[Random.Range(0, availableCards.Length)];
	}
}
