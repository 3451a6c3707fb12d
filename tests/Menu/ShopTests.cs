/*
 * Shop tests that click through slots, buy panels and chest panels by path, then check gold, gems,
 * held cards and player stats. Some set currency directly to reach a case, and some restart to see
 * what the saved state keeps. The card tests follow one card's price and count; the chest tests
 * parse the reward screen against the collection.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using L = BrivaVia.Lantelin;

namespace MenuTests
{
	// The shop's gold and gems sides: the day's cards, gold for gems, chests for gems.
	public class ShopTests : MenuTest
	{
		const string Buy = P + "ShopBuyCardPanel/Panel", Slot1 = S + "Cards/Slot1/", Chest = P + "ShopChestPanel/Panel/";

		static string[] Slots(string child)
		{
			return new[] { 1, 2, 3 }.Select(i => Text(S + "Cards/Slot" + i + "/Button/" + child)).ToArray();
		}

		static int Held(string name)
		{
			// The held count of the named card at its current level; the card is found by name in
			// GameData.GainCards.
			return Player.Cards.GetCurrentCardLevelAmountCurrent(GameData.GainCards.First(c => c.name == name).id);
		}

		[Fact]
		public void CardsBoughtOneAndAllThatIsLeftForGold()
		{
			Load();
			Tab("ShopTab");
			Assert.True(Shown(S + "RefreshTime"));
			string card = Text(Slot1 + "Button/Name");
			Click(Slot1 + "Button");
			// From the starting 100 gold, the first card costs 5 with 100 left, and buying all 100
			// costs 25,250, so that button starts off.
			Assert.Equal((card, "Cards left 100", "5", "x100", "25,250"), (Text(Buy + "/Name"), Text(Buy + "/CardsLeft"),
				Text(Buy + "/Buy1Button/Price"), Text(Buy + "/BuyAllButton/Amount"), Text(Buy + "/BuyAllButton/Price")));
			Assert.False(Enabled(Buy + "/BuyAllButton"));
			Click(Buy + "/Buy1Button");
			// After one card: 100 - 5 = 95 gold, and the next card costs 10 in both the panel and
			// the slot, with progress 1 of 2.
			Assert.Equal((95, 1, "Cards left 99", "10", "10", "1/2"), (Gold, Held(card), Text(Buy + "/CardsLeft"),
				Text(Buy + "/Buy1Button/Price"), Text(Slot1 + "Button/Price"), Text(Slot1 + "Button/Progress/Text")));

			// Too little gold: the buttons are off, and a press anyway takes nothing.
			Gold = 9;
			// At 9 gold the slot's price of 10 turns red.
			Assert.Equal(Color.red, Find<UnityEngine.UI.Text>(Slot1 + "Button/Price").color);
			Click(Buy + "/CloseButton");
			Click(Slot1 + "Button");
			Assert.False(Enabled(Buy + "/Buy1Button"));
			// Invokes the handler directly, past Click's interactable check, to show the handler
			// itself refuses when gold is short.
			Find<UnityEngine.UI.Button>(Buy + "/Buy1Button").onClick.Invoke();
			Assert.Equal((9, 1), (Gold, Held(card)));

			// 25,250 for all 100 less the 5 already paid leaves 25,245 for the other 99, so buying
			// all should end at exactly 0 gold.
			Gold = 25245;
			Click(Buy + "/CloseButton");
			Click(Slot1 + "Button");
			Click(Buy + "/BuyAllButton");
			Assert.Equal((0, 100), (Gold, Held(card)));
			Assert.False(Shown(Buy));
			Assert.True(Shown(Slot1 + "SoldOut"));
			Assert.False(Enabled(Slot1 + "Button"));
		}

		[Fact]
		public void ShopCardsStayForTheGameDayAndRenewOnTheNext()
		{
			Load();
			Tab("ShopTab");
			string[] cards = Slots("Name");
			Assert.Equal(3, cards.Distinct().Count());
			Click(Slot1 + "Button");
			Click(Buy + "/Buy1Button");
			Restart();
			Tab("ShopTab");
			Assert.Equal(cards, Slots("Name"));
			// After a restart the bought slot keeps its raised price of 10 while the others stay
			// at 5, and the one held card is kept.
			Assert.Equal(new[] { "10", "5", "5" }, Slots("Price"));
			Assert.Equal(1, Held(cards[0]));

			// A day passes (the checker's next game day saved as past) until the roll differs.
			bool renewed = false;
			for (int i = 0; i < 12 && !renewed; i++)
			{
				// The saved next game day is one second in the past, in ToBinary form, so the
				// restart sees the day as over; up to 12 tries because a new roll may repeat the
				// old cards.
				L.Saver.Lantelin.Save(DateTime.Now.AddSeconds(-1).ToBinary(), "NextGameDayChecker_Hours.ShopRefresh_Hours.nextGameDay");
				Restart();
				Tab("ShopTab");
				// Every renewed roll resets all three prices to 5.
				Assert.Equal(new[] { "5", "5", "5" }, Slots("Price"));
				Assert.Equal(3, Slots("Name").Distinct().Count());
				renewed = !cards.SequenceEqual(Slots("Name"));
			}
			Assert.True(renewed);
			// After renewal, the next game day lies between 1 second and 8 hours ahead.
			Assert.InRange(L.NextTimeChecker.ShopRefresh_Hours.GetSecondToNextGameDay(), 1, 8 * 3600);
		}

		[Fact]
		public void GoldBoughtWithGemsWhenThereAreEnough()
		{
			Load();
			Tab("ShopTab");
			Click(S + "Gold/GoldButton2");
			// The second gold offer can't be bought with the starting 10 gems.
			Assert.False(Enabled(P + "ShopGoldPanel/Panel/BuyButton"));
			Click(P + "ShopGoldPanel/Panel/CloseButton");
			Click(S + "Gold/GoldButton1");
			Assert.Equal("Do you really want to buy 1,000 gold for 10 gems?", Text(P + "ShopGoldPanel/Panel/Really"));
			Click(P + "ShopGoldPanel/Panel/BuyButton");
			// 1,000 gold for 10 gems: 100 + 1000 = 1100 gold and 10 - 10 = 0 gems.
			Assert.Equal((1100, 0), (Gold, Gems));
			Assert.False(Shown(P + "ShopGoldPanel/Panel"));
		}

		[Fact]
		public void ChestOpenedWithGemsGrantsWhatThePanelShowsAndCounts()
		{
			Load();
			Tab("ShopTab");
			Click(S + "ChestNefrit/Button");
			Assert.Equal(("Nefrit Chest", "Cards 6-10", "100-200", "0-5", "22"), (Text(Chest + "Name"), Text(Chest + "Cards"),
				Text(Chest + "Gold"), Text(Chest + "Gems"), Text(Chest + "OpenNowButton/Price")));
			// The chest costs 22 and only 10 gems are held, so it can't be opened yet.
			Assert.False(Enabled(Chest + "OpenNowButton"));
			Click(Chest + "CloseButton");
			// With 30 gems, 8 are left after paying 22, so the gems won are Gems - 8 and the gold
			// won is Gold - 100.
			Gems = 30;
			Click(S + "ChestNefrit/Button");
			Click(Chest + "OpenNowButton");
			string r = P + "ChestRewardScreen/Panel/";
			Assert.True(Shown(r + "Gold"));
			// The menu camera is off while the reward screen shows, and on again after Ok.
			Assert.False(Find<Camera>(P + "MenuCamera").enabled);
			Assert.InRange(Gold - 100, 100, 200);
			Assert.InRange(Gems - 8, 0, 5);
			Assert.Equal(("+" + (Gold - 100), "+" + (Gems - 8)), (Text(r + "Gold"), Text(r + "Gems")));
			var held = Player.Cards.CardsInCollection.Where(c => c.Value > 0).ToDictionary(c => GameData.GainCards.First(g => g.id == c.Key).name, c => c.Value);
			Assert.InRange(held.Values.Sum(), 6, 10);
			// Each reward line reads "name xcount"; parsed and sorted by name, it must equal the
			// held cards with a nonzero count.
			Assert.Equal(held.OrderBy(c => c.Key), Text(r + "Cards").Split('\n').Select(l => l.Split(" x")).ToDictionary(p => p[0], p => int.Parse(p[1])).OrderBy(c => c.Key));
			Assert.Equal(1, Player.Stats.ChestsOpened);
			Click(r + "OkButton");
			Assert.False(Shown(r + "Gold") || Shown(P + "OverPanelCamera"));
			Assert.True(Find<Camera>(P + "MenuCamera").enabled);
		}

		// With the booster a chest holds half again the cards, as its panel shows.
		[Fact]
		public void BoostedChestHoldsHalfAgainTheCards()
		{
			Load();
			Player.Profile.ChestBoosterBought = true;
			Tab("ShopTab");
			Click(S + "ChestNefrit/Button");
			// The booster takes each bound half again: 6-10 becomes 9-15.
			Assert.Equal("Cards 9-15", Text(Chest + "Cards"));
			Chest magic = ChestFactory.Instance.CreateChest(3, 1); // 60-80 cards without the booster
			magic.OpenChest();
			// Half again on 60-80 gives 90-120.
			Assert.InRange(magic.Cards.Values.Sum(), 90, 120);
		}
	}
}
