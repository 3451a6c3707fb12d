// The shop's data assets, made in code like GameData's: the three chest sizes (ids 1-3, 3 being
// the magic chest the starter pack and the chest purchase give), the chest questicities (which of
// GameData's gain cards a chest holds from which quest on) and the gain cards by id. Made once, on
// first use.
using UnityEngine;

public static class ShopData
{
	public static readonly ChestSizeDefinition NefritChest, CrystalChest, MagicChest;
	public static readonly ChestSizeDefinition[] ChestSizes;
	public static readonly ChestQuesticityManager Questicities;
	public static readonly GainCardsManager GainCardsManager;

	static ShopData()
	{
		NefritChest = ChestSize(1, "Nefrit Chest", 6, 10, 100, 200, 0, 5);
		CrystalChest = ChestSize(2, "Crystal Chest", 20, 30, 400, 800, 5, 20);
		MagicChest = ChestSize(3, "Magic Chest", 60, 80, 1500, 3000, 20, 50);
		ChestSizes = new ChestSizeDefinition[] { NefritChest, CrystalChest, MagicChest };

		// Quest 1 chests hold the first four cards, quest 2 on all six (the shop offers three
		// different cards, so each questicity has at least three).
		Questicities = ScriptableObject.CreateInstance<ChestQuesticityManager>();
		Questicities.questicities = new ChestQuesticity[] {
			Questicity(1, GameData.GainCards[0], GameData.GainCards[1], GameData.GainCards[2], GameData.GainCards[3]),
			Questicity(2, GameData.GainCards),
		};

		GainCardsManager = ScriptableObject.CreateInstance<GainCardsManager>();
		GainCardsManager.cards = GameData.GainCards;
	}

	static ChestSizeDefinition ChestSize(int id, string sizeName, int cardsMin, int cardsMax, int goldMin, int goldMax, int gemsMin, int gemsMax)
	{
		ChestSizeDefinition size = ScriptableObject.CreateInstance<ChestSizeDefinition>();
		size.id = id;
		size.sizeName = sizeName;
		size.numberOfCardsMin = cardsMin;
		size.numberOfCardsMax = cardsMax;
		size.goldMin = goldMin;
		size.goldMax = goldMax;
		size.gemsMin = gemsMin;
		size.gemsMax = gemsMax;
		return size;
	}

	static ChestQuesticity Questicity(int questNumber, params GainCardDefinition[] cards)
	{
		ChestQuesticity questicity = ScriptableObject.CreateInstance<ChestQuesticity>();
		questicity.questNumber = questNumber;
		questicity.availableCards = cards;
		return questicity;
	}
}
