/*
 * Tests for the shop's in-app purchases and the offers tied to them. With no store set, every
 * purchase is logged as failed and nothing changes. With the test itself as a paying store, each
 * product grants its gems, the booster or the starter pack. The pack's eligibility and its saved
 * end time, and sales read from a custom-data file, are checked across restarts.
 */
using System;
using System.IO;
using UnityStandIn;
using Xunit;

namespace MenuTests
{
	// The in-app side of the shop: purchases through the store, the starter pack, the sales from custom data.
	public class StoreTests : MenuTest
	{
		/// <summary>
		/// End is the saver key that holds the pack's end time in ToBinary form.
		/// </summary>
		const string Pack = S + "StarterPack/Content", Booster = S + "ChestBooster/Content", End = "Shop.StarterPackEndTime";

		// Each in-app button, its product and the gems it grants (half again with the server's sale).
		static readonly (string button, string product, int gems)[] Products = {
			(S + "Gems/GemsButton1", "gems_500", 750), (S + "Gems/GemsButton2", "gems_1200", 1800),
			(S + "Gems/GemsButton3", "gems_2500_decoy", 3750), (S + "Gems/GemsButton4", "gems_2500", 3750),
			(S + "Gems/GemsButton5", "gems_6500", 9750), (S + "Gems/GemsButton6", "gems_14000", 21000),
			(Booster + "/BuyButton", "chest_booster", 0), (Pack + "/BuyButton", "starter_pack", 0) };

		void Eligible(int chests = 11, Action before = null)
		{
			// A first run sets the chest count, and a restart makes the shop read it while the
			// scene starts; 11 makes the pack appear, 10 does not.
			Load();
			Player.Stats.ChestsOpened = chests;
			Restart(before);
		}

		[Fact]
		public void EachInAppButtonStartsAPurchaseThatTheStoreRefuses()
		{
			Eligible();
			foreach (var p in Products)
			{
				Click(p.button);
				// Each click leaves a failure message naming its product and
				// PurchasingUnavailable.
				Assert.Contains("Purchase of " + p.product + " failed: PurchasingUnavailable", log);
			}
			// Nothing was granted: 100 gold, 10 gems, 11 chests and no booster, and both offers
			// are still shown.
			Assert.Equal((100, 10, 11, false), (Gold, Gems, Player.Stats.ChestsOpened, Player.Profile.ChestBoosterBought));
			Assert.True(Shown(Pack) && Shown(Booster));
		}

		[Fact]
		public void APayingStoreGrantsGemsBoosterAndStarterPack()
		{
			Eligible();
			Host.Find("Canvas/Screens/ShopScreen").SetActive(false);
			// Turning the shop screen off and on makes Unity run its components' enable handlers
			// again.
			Host.Find("Canvas/Screens/ShopScreen").SetActive(true);
			StoreHook.Store = this;
			pays = true;
			for (int i = 0; i < 6; i++)
			{
				int gems = Gems;
				Click(Products[i].button);
				// Each gem product adds the amount listed for it in Products.
				Assert.Equal(gems + Products[i].gems, Gems);
			}
			Click(Products[6].button);
			Assert.True(Player.Profile.ChestBoosterBought);
			Assert.False(Shown(Booster));

			int gold = Gold, before = Gems;
			Click(Products[7].button);
			// The pack gives more than its shown 30,000 gold and 1,200 gems and opens a chest,
			// counted as the twelfth, so gold rises by 31,500 to 33,000 and gems by 1,220 to
			// 1,250.
			Assert.InRange(Gold - gold, 31500, 33000);
			Assert.InRange(Gems - before, 1220, 1250);
			Assert.Equal(12, Player.Stats.ChestsOpened);
			Assert.True(Shown(P + "ChestRewardScreen/Panel"));
			Assert.False(Shown(Pack));
			Restart();
			// Once bought, neither offer comes back in a later run.
			Assert.False(Shown(Pack) || Shown(Booster));
		}

		// Offered once more than ten chests are opened, for a day from its first showing, kept across runs.
		[Fact]
		public void StarterPackRunsADayOnceEligibleThenIsMissed()
		{
			Eligible(10);
			Assert.False(Shown(Pack));
			Eligible();
			Assert.True(Shown(Pack));
			// The countdown starts just under 24 hours.
			Assert.StartsWith("23:59:5", Text(Pack + "/Time"));
			Assert.Equal(("30,000", "1,200"), (Text(Pack + "/Gold"), Text(Pack + "/Gems")));
			long end = Game.Load<long>(End);
			// The end time is saved at first showing, about 24 hours ahead.
			Assert.InRange((DateTime.FromBinary(end) - DateTime.Now).TotalHours, 23.9, 24);
			Restart();
			// A later run reuses the saved end time rather than starting a new day.
			Assert.Equal(end, Game.Load<long>(End));
			Assert.True(Shown(Pack));

			// With the end moved one second into the past, the next run hides the pack and saves
			// that it was missed.
			Game.Save(DateTime.Now.AddSeconds(-1).ToBinary(), End);
			Restart();
			Assert.False(Shown(Pack));
			Assert.True(Game.Load<bool>("Shop.StarterPackMissed"));
		}

		// Custom data: [0] the gems sale, [1] the chests sale; the shop tab's "!" when any sale or the pack is on.
		[Theory]
		[InlineData("true,true", "1.5,0.75", 0, "+250", "22", true)]
		[InlineData("false,false", "1.5,0.75", 0, null, null, false)]
		[InlineData("false,true", "1.5,1", 0, null, null, false)]
		[InlineData("false,false", "1,1", 11, null, null, true)]
		public void SalesAndTheNoteworthyMarkFollowCustomData(string bools, string floats, int chests, string gems, string chest, bool noteworthy)
		{
			string file = prefsPath + ".data";
			// Writes custom data beside the prefs; the before action points CustomData at this
			// file as a file URI before the scene runs.
			File.WriteAllText(file, "{\"customBools\":[" + bools + "],\"customInts\":[],\"customFloats\":[" + floats + "],\"customStrings\":[]}");
			Eligible(chests, () => Find<BrivaVia.CustomData>("Lantelin/Social/Server/CustomData").customDataUrl = new Uri(file).AbsoluteUri);
			Tab("ShopTab");
			string g = S + "Gems/GemsButton1/Sale", c = S + "ChestNefrit/Button/Sale";
			// null means the sale is hidden; the flags must be true and the factor other than 1
			// for a sale to show, and the mark also shows for the pack alone at 11 chests.
			Assert.Equal((gems, chest, noteworthy), (Shown(g) ? Text(g + "/ExtraGems") : null, Shown(c) ? Text(c + "/Price") : null, Shown("Canvas/Tabs/ShopTab/Noteworthy")));
			Click(S + "ChestNefrit/Button");
			// Without the chest sale the panel asks the full 30.
			Assert.Equal(chest ?? "30", Text(P + "ShopChestPanel/Panel/OpenNowButton/Price"));
		}
	}
}
