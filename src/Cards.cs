/*
 * The player's gain card collection: how many cards of each id the player holds, kept through
 * Saver.Game under "Cards.InCollection". Nothing raises a card's level, so every card is at its
 * first level, which needs levelAmount cards for the next.
 */
using System.Collections.Generic;
using UnityEngine;
using static BrivaVia.Lantelin;

public class Cards : MonoBehaviour
{
	public GainCardsManager gainCardsManager;
	public int levelAmount = 2;

	private Dictionary<int, int> cardsInCollection;

	public Dictionary<int, int> CardsInCollection
	{
		get
		{
			if (cardsInCollection == null)
				cardsInCollection = Saver.Game.LoadDictionary<int, int>("Cards.InCollection");
			return cardsInCollection;
		}
	}

	public int GetCurrentCardLevelAmountCurrent(int id)
	{
		return CardsInCollection.ContainsKey(id) ? CardsInCollection[id] : 0;
	}

	public int GetCurrentCardLevelAmountMax(int id)
	{
		return levelAmount;
	}

	public bool CanCardBeUpgraded(int id)
	{
		return GetCurrentCardLevelAmountCurrent(id) >= GetCurrentCardLevelAmountMax(id);
	}

	public void AddCardToCollection(int id, int amount, bool save)
	{
		CardsInCollection[id] = GetCurrentCardLevelAmountCurrent(id) + amount;
		if (save)
			Save();
	}

	public void Save()
	{
		Saver.Game.Save(CardsInCollection, "Cards.InCollection");
	}
}
