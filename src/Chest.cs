/*
 * One chest made by ChestFactory. OpenChest rolls what ShopChestPanel advertises for its size:
 * cards (times 1.5 with the chest booster) from its quest's questicity, gold and gems, grants them
 * and counts the chest as opened. The rolled contents stay readable for ChestRewardScreen.
 */
using System.Collections.Generic;
using UnityEngine;
using static BrivaVia.Lantelin;

public class Chest
{
	public ChestSizeDefinition SizeDefinition { get; private set; }

	public int Gold { get; private set; }
	public int Gems { get; private set; }
	public Dictionary<GainCardDefinition, int> Cards { get; private set; }

	private ChestQuesticity questicity;

	public Chest(ChestSizeDefinition sizeDefinition, ChestQuesticity questicity)
	{
		SizeDefinition = sizeDefinition;
		this.questicity = questicity;
		Cards = new Dictionary<GainCardDefinition, int>();
	}

	public void OpenChest()
	{
		float boost = Player.Profile.ChestBoosterBought ? 1.5f : 1;
		int numberOfCards = Random.Range(Mathf.RoundToInt(SizeDefinition.numberOfCardsMin * boost), Mathf.RoundToInt(SizeDefinition.numberOfCardsMax * boost) + 1);
		for (int i = 0; i < numberOfCards; i++){
			var card = questicity.GetRandomAvailableCard();
			Cards[card] = (Cards.ContainsKey(card) ? Cards[card] : 0) + 1;
			Player.Cards.AddCardToCollection(card.id, 1, false);
		}
		Player.Cards.Save();

		Gold = Random.Range(SizeDefinition.goldMin, SizeDefinition.goldMax + 1);
		Gems = Random.Range(SizeDefinition.gemsMin, SizeDefinition.gemsMax + 1);
		Currency.Gold.Amount += Gold;
		Currency.Gems.Amount += Gems;

		Player.Stats.ChestsOpened++;
	}
}
