/*
 * An asset holding all gain card definitions, found by id.
 */
using UnityEngine;

[CreateAssetMenu]
public class GainCardsManager : ScriptableObject
{
	public GainCardDefinition[] cards;

	public GainCardDefinition GetGainCardByID(int id)
	{
		foreach (var definition in cards){
			if (definition.id == id)
				return definition;
		}
		return null;
	}
}
