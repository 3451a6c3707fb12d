using UnityStandIn;
using Xunit;

namespace BattleTests
{
	// What the enemies' AI picks when the battle starts and after, and what the picked action does.
	public class EnemyAITests : BattleTest
	{
		// `hurt`: the slot whose enemy is hit for 1 before the battle starts.
		[Theory]
		[InlineData("....SGS.", 5, "....HMM.")] // heals a hurt ally next to it, unless another heals it already
		[InlineData("S....G..", 5, "M....M..")] // a hurt ally in a diagonal spot isn't beside it: attacks
		[InlineData("....WW..", -1, "....BM..")] // bloodlust; an ally it is cast on doesn't cast its own
		[InlineData("Q.......", -1, "S.......")] // spawns into empty spots around it
		[InlineData(".F......", -1, ".F......")]
		public void EnemiesPickTheirActionByAbilityAndState(string pack, int hurt, string acts)
		{
			Fight(pack, () => { if (hurt >= 0) E(hurt).GotHit(1); });
			Assert.Equal(acts, Acts());
		}

		// The shaman (heal 3 in 3 s) heals slot 4 (5 of 6) up to its max, then slot 6 (2 of 6).
		[Fact]
		public void HealRestoresTheAllysHpUpToItsMax()
		{
			Fight("....GSG.", () => { E(4).GotHit(1); E(6).GotHit(4); });
			Host.Run(3.2f);
			Assert.Equal(("6", "2", 'H'), (Hp(4), Hp(6), Acts()[5]));
			Host.Run(3.2f);
			Assert.Equal("5", Hp(6));
		}

		// The warlord's bloodlust (3 s cast) gives itself and its side neighbours x1.5 damage and speed for 6 s.
		[Fact]
		public void BloodlustRaisesDamageAndSpeedOfTheCasterAndItsNeighboursForItsDuration()
		{
			Fight("....WGG.");
			Host.Run(3.2f);
			Assert.Equal(("3", "2", 'M'), (Dmg(5), Dmg(6), Acts()[4])); // the warlord attacks while its bloodlust lasts
			Assert.True(E(4).BloodlustActive);
			Assert.Equal((1.5f, 1f), (E(5).SpeedModifier, E(6).SpeedModifier));
			Assert.Equal(("+--", "6"), (Spots(5), E(5).effectManager.effectDurationTexts[0].text));
			Host.Run(6.2f);
			Assert.Equal(("2", 1f, "---"), (Dmg(5), E(5).SpeedModifier, Spots(5)));
		}

		// The spider queen (5 s cast) fills the empty spots around it (all eight neighbours) with acting spiderlings.
		[Fact]
		public void SpawnFillsTheEmptySpotsAroundWithActingMinions()
		{
			Fight(".Q..G...");
			Host.Run(5.3f);
			Assert.Equal("MMM.MMM.", Acts()); // the queen, with no empty spot left, attacks
			Assert.Equal(("Spiderling", "Goblin"), (E(6).Definition.name, E(4).Definition.name));
		}

		// Slot 0 heals slot 4; slot 5 attacks, as 4 is being healed. The caster dying frees 4 for 5's next pick;
		// the target dying makes the caster pick again at once.
		[Theory, InlineData(0, "H...MM..", "....MH.."), InlineData(4, "M...MM..", "M....M..")]
		public void EnemyDyingMidHeal(int dies, string actsAtOnce, string actsLater)
		{
			Fight("S...GS..", () => E(4).GotHit(1));
			Host.Run(1f);
			Assert.Equal("H...MM..", Acts());
			E(dies).GotHit(99);
			Assert.Equal(actsAtOnce, Acts());
			Host.Run(2.3f);
			Assert.Equal(actsLater, Acts());
			if (dies == 0)
			{
				Assert.Equal("5", Hp(4));
				E(4).GotHit(99); // the dead caster no longer hears of it
			}
		}

		// Slot 4 casts bloodlust on itself and its neighbours 0 and 5. The caster dying frees its allies to cast their
		// own (slot 5, after its attack); a target dying leaves the cast to land on the living.
		[Theory, InlineData("....WW..", 4, ".....B.."), InlineData("G...WG..", 5, "M...M...")]
		public void EnemyDyingMidBloodlust(string pack, int dies, string actsLater)
		{
			Fight(pack);
			Host.Run(1f);
			E(dies).GotHit(99);
			Host.Run(2.8f);
			Assert.Equal(actsLater, Acts());
			if (dies == 5)
				Assert.Equal("3", Dmg(0));
		}
	}
}
