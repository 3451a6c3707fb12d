/*
 * The player's gain card collection: how many cards of each id the player holds and the level of
 * each card. A card of level n needs levelAmounts[n-1] cards for its next level. Both are kept
 * through Saver.Game under "Cards." keys.
 */
using System.Collections.Generic;
using UnityEngine;
using static BrivaVia.Lantelin;

public class Cards : MonoBehaviour
{
	public GainCardsManager gainCardsManager;
	public int[] levelAmounts = { 2, 4, 10, 20, 50, 100, 200, 400, 800, 1000 };

	private bool initialized;
	private Dictionary<int, int> cardsInCollection;
	private Dictionary<int, int> cardLevels;

	public Dictionary<int, int> CardsInCollection
	{
		get
		{
			Initialize();
			return cardsInCollection;
		}
	}

	private void Initialize()
	{
		if (!initialized){
			initialized = true;
			cardsInCollection = Saver.Game.LoadDictionary<int, int>("Cards.InCollection");
			cardLevels = Saver.Game.LoadDictionary<int, int>("Cards.Levels");
		}
	}

	private int GetCardLevel(int id)
	{
		Initialize();
		return cardLevels.ContainsKey(id) ? cardLevels[id] : 1;
	}

	public int GetCurrentCardLevelAmountCurrent(int id)
	{
		return CardsInCollection.ContainsKey(id) ? CardsInCollection[id] : 0;
	}

	public int GetCurrentCardLevelAmountMax(int id)
	{
		return levelAmounts[Mathf.Min(GetCardLevel(id), levelAmounts.Length) - 1];
	}

	public bool CanCardBeUpgraded(int id)
	{
		// the last level has no next one
		return GetCardLevel(id) <= levelAmounts.Length
			&& GetCurrentCardLevelAmountCurrent(id) >= GetCurrentCardLevelAmountMax(id);
	}

	public void AddCardToCollection(int id, int amount, bool save)
	{
		CardsInCollection[id] = GetCurrentCardLevelAmountCurrent(id) + amount;
		if (save)
			Save();
	}

	public void Save()
	{
		Initialize();
		Saver.Game.Save(cardsInCollection, "Cards.InCollection");
		Saver.Game.Save(cardLevels, "Cards.Levels");
	}
}
