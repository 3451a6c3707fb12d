using UnityEngine;
using UnityStandIn;
using Xunit;

namespace BattleTests
{
	// The effects the player's cards put on enemies, and the DOTs' rules that the game's cards don't reach.
	public class EnemyEffectTests : BattleTest
	{
		// Goblins (6 hp, 2 damage, 3 s attacks). Jab (2 damage) stuns slot 4 for 2 s, Lunge (3) slows 5 to x0.5 and Cleave
		// (3) cripples 6 to x0.5 damage, both for 4 s; a hit that crits is doubled. Then Slash (3) bleeds 4 and Smite (4)
		// drains 5, 1 a second for 3 s, the drain healing the avatar 2 a tick; 5 dies of it with the drain on.
		[Fact]
		public void CardsPlayedOnEnemiesApplyTheirEffects()
		{
			Fight("....GGGG");
			Play("Jab", 4); Play("Lunge", 5); Play("Cleave", 6);
			GainCardDefinition sure = ScriptableObject.CreateInstance<GainCardDefinition>();
			(sure.damage, sure.critChance, sure.manaCost) = (2, 1f, 0);
			Card(0).Definition = sure;
			Card(0).PlayOnEnemy(E(7));
			Assert.Equal(("4", "3", "3", "1", "2"), (Hp(4), Hp(5), Hp(6), Dmg(6), Hp(7)));
			Assert.NotNull(Host.Find("Canvas/EnemyDeck/Holder7/CritMiniLabel(Clone)"));
			Host.Run(1.5f);
			Assert.Equal((0, "1", "3"), (Bar(4), E(4).effectManager.effectDurationTexts[0].text, E(5).effectManager.effectDurationTexts[0].text));
			Assert.InRange(Bar(5), 21, 29); // 0.75 s of 3
			Assert.InRange(Bar(6), 45, 56);
			Assert.Equal("+--+--+----", Spots(4) + Spots(5) + Spots(6) + Spots(7)[0] + Spots(7)[1]);
			Host.Run(1f);
			Assert.True(Bar(4) > 0);
			Assert.Equal("---", Spots(4));
			Host.Run(2f);
			Assert.Equal(("2", "------", "97"), (Dmg(6), Spots(5) + Spots(6), Health)); // 6 hit for 1, 7 for 2

			Fight("....GGG.");
			Player.AdventureAvatar.Health = 90;
			Play("Slash", 4); Play("Smite", 5);
			Assert.Equal(("3", "2", "+--", "+--"), (Hp(4), Hp(5), Spots(4), Spots(5)));
			Host.Run(1.05f);
			Assert.Equal(("2", "1", "92"), (Hp(4), Hp(5), Health));
			Host.Run(1f);
			Assert.Equal(("1", true, "---", "94", "+--"), (Hp(4), E(5).IsDead, Spots(5), Health, Spots(4)));
		}

		// 1 damage a second for 2 s: the same nonstackable DOT twice is one; stackable ones add up, and a crit one
		// doubles its damage and its heal of the avatar (95 + 2 x 3, up to 100).
		[Fact]
		public void DotsTickForTheirDurationStackOrNotAndCrit()
		{
			Fight("....GW..");
			Player.AdventureAvatar.Health = 95;
			E(4).ActivateNonstackableDOT(0, 1, 1f, 2f, null, false, 0, 0f);
			E(4).ActivateNonstackableDOT(0, 1, 1f, 2f, null, false, 0, 0f);
			E(5).ActivateStackableDOT(1, 1f, 2f, null, false, 0, 0f);
			E(5).ActivateStackableDOT(1, 1f, 2f, null, true, 3, 1f);
			Host.Run(1.05f);
			Assert.Equal(("5", "6", "100"), (Hp(4), Hp(5), Health));
			Assert.Equal(("+--", "++-"), (Spots(4), Spots(5)));
			Assert.NotNull(Host.Find("Canvas/EnemyDeck/Holder5/CritMiniLabel(Clone)"));
			Host.Run(1f);
			Assert.Equal(("4", "3", "100"), (Hp(4), Hp(5), Health));
			Assert.Equal(("---", "---"), (Spots(4), Spots(5)));
		}
	}
}
