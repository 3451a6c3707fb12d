using UnityStandIn;
using Xunit;

namespace BattleTests
{
	// Stun, slow, crippled and DOTs, called on scene enemies (no caller in the game yet), and their crits.
	public class EnemyEffectTests : BattleTest
	{
		// Goblins (3 s attacks): 4 stunned 1 s, 5 stunned 1 s with a crit (2 s), 6 slowed to x0.5 for 2 s, 7 crippled
		// to x0.1 damage (at least 1) for 2 s.
		[Fact]
		public void StunSlowAndCrippledHoldTheEnemyBackForTheirDuration()
		{
			Fight("....GGGG");
			E(4).ActivateStun(1f, null);
			E(5).ActivateStun(1f, null, true);
			E(6).ActivateSlow(0.5f, 2f, null);
			E(7).ActivateCrippled(0.1f, 2f, null);
			Assert.NotNull(Host.Find("Canvas/EnemyDeck/Holder5/CritMiniLabel(Clone)"));
			Assert.Null(Host.Find("Canvas/EnemyDeck/Holder4/CritMiniLabel(Clone)"));
			Host.Run(1.5f);
			Assert.Equal(0, Bar(5));
			Assert.InRange(Bar(4), 13, 20); // 0.5 s of 3
			Assert.InRange(Bar(6), 21, 29); // 0.75 s
			Assert.InRange(Bar(7), 45, 56); // 1.5 s
			Assert.Equal(("1", "1", "-+++"), (Dmg(7), E(5).effectManager.effectDurationTexts[0].text, Shown()));
			Host.Run(1f);
			Assert.True(Bar(5) > 0);
			Assert.Equal(("2", "----"), (Dmg(7), Shown()));
		}

		static string Shown() { return string.Concat(Spots(4)[0], Spots(5)[0], Spots(6)[0], Spots(7)[0]); }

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
