/*
 * Tests for the game's helper code: per-quest reward scaling, shuffling, random enum values,
 * first-letter capitalization and a Timer. Test classes derive from ScriptTest, which provides a
 * component factory and a vector comparison to three decimals. Probe counts how many times its
 * ItemContainer_Selected method runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace ScriptTests
{
	public abstract class ScriptTest : EngineTest
	{
		/// <summary>
		/// Builds a new GameObject, attaches it to parent without keeping its world pose, and
		/// returns the added T component.
		/// </summary>
		protected static T Make<T>(string name = "o", Transform parent = null) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent, false);
			return go.AddComponent<T>();
		}

		protected static void Near(Vector3 e, Vector3 a)
		{
			// Compares each axis to three decimal places.
			Assert.Equal(e.x, a.x, 3); Assert.Equal(e.y, a.y, 3); Assert.Equal(e.z, a.z, 3);
		}
	}

	public class Probe : MonoBehaviour
	{
		public int selected;
		void ItemContainer_Selected() { selected++; }
	}

	public class HelperTests : ScriptTest
	{
		[Fact]
		public void Calculations_ScaleByQuest()
		{
			Assert.Equal(120, Calculations.GetEncounterGoldRewardInQuest(40, 3));
			// gems: x1 in quests 1-4, x2 in 5-9, x3 from 10
			Assert.Equal(new[] { 3, 3, 6, 6, 9 }, new[] { 1, 4, 5, 9, 12 }.Select(q => Calculations.GetEncounterGemsRewardInQuest(3, q)));
			// heal/damage: +50% per quest after the first, rounded
			Assert.Equal(6, Calculations.GetEncounterHealDmgInQuest(6, 1));
			Assert.Equal(12, Calculations.GetEncounterHealDmgInQuest(6, 3));
			// 7 at quest 4 is 7 × 2.5 = 17.5, which the test expects to round to 18.
			Assert.Equal(18, Calculations.GetEncounterHealDmgInQuest(7, 4));
			Assert.Equal(-9, Calculations.GetEncounterHealDmgInQuest(-6, 2));
		}

		[Theory, InlineData(false), InlineData(true)]
		public void Shuffle_GivesEveryOrderEquallyOften(bool list)
		{
			System.Random rng = new System.Random(1);
			Dictionary<string, int> counts = new Dictionary<string, int>();
			// Seed 1 keeps the run repeatable; 6000 shuffles over the 3! = 6 orders average 1000
			// each, and 850–1150 allows for sampling noise.
			for (int i = 0; i < 6000; i++)
			{
				int[] a = { 0, 1, 2 };
				if (list) { List<int> l = a.ToList(); KickStarterUtils.Shuffle(rng, l); a = l.ToArray(); }
				else KickStarterUtils.Shuffle(rng, a);
				string k = string.Concat(a);
				counts[k] = counts.GetValueOrDefault(k) + 1;
			}
			Assert.Equal(6, counts.Count);
			Assert.All(counts.Values, c => Assert.InRange(c, 850, 1150));
		}

		[Fact]
		public void GetRandomEnum_ReachesEveryValue()
		{
			HashSet<EaserEase> seen = new HashSet<EaserEase>();
			for (int i = 0; i < 200; i++)
				seen.Add(KickStarterUtils.GetRandomEnum<EaserEase>());
			// 200 draws are expected to produce four distinct EaserEase values.
			Assert.Equal(4, seen.Count);
		}

		[Fact]
		public void UppercaseFirst_RaisesOnlyTheFirstLetter()
		{
			// The test expects both empty and null input to give an empty string.
			Assert.Equal(new[] { "Abc d", "A", "", "" }, new[] { "abc d", "a", "", null }.Select(KickStarterUtils.UppercaseFirst));
		}

		[Fact]
		public void Timer_FiresEachPeriod_AutoOffStopsItAndItsMono()
		{
			Probe mono = Make<Probe>();
			Timer t = new Timer { Time = 2f };
			int fired = 0;
			t.TimeIsUpEvent += () => fired++;
			t.UpdatingMono = mono;
			t.Update(1.5f);
			Assert.Equal(0.5f, t.RemainingTime, 3);
			// Reaching 2 s fires once, reloads the full time and, by default, switches the timer
			// and its mono off.
			t.Update(0.5f);
			Assert.Equal(1, fired);
			Assert.Equal(2f, t.RemainingTime, 3);
			Assert.False(mono.enabled);
			// Updates while off do not fire.
			t.Update(5f);
			Assert.Equal(1, fired);
			t.AutoOff = false;
			t.Active = true;
			Assert.True(mono.enabled);
			// Two full periods add two firings.
			t.Update(2f); t.Update(2f);
			Assert.Equal(3, fired);
			// half elapsed -> remapped to 10 s keeps half left
			t.Update(1f);
			t.RemapTime(10f);
			Assert.Equal(5f, t.RemainingTime, 3);
		}

		[Fact]
		public void Timer_RealTimeFollowsTheClockNotTpf()
		{
			Timer t = new Timer { RealTime = true, Time = 0.1f };
			int fired = 0;
			t.TimeIsUpEvent += () => fired++;
			// With RealTime on, the 10 s passed in is ignored; only wall-clock time counts.
			t.Update(10f);
			Assert.Equal(0, fired);
			Thread.Sleep(150);
			t.Update(0f);
			Assert.Equal(1, fired);
			// a quarter elapsed -> remapped to double keeps three quarters of the new time left
			t.Time = 1f;
			Thread.Sleep(250);
			t.RemapTime(2f);
			// A quarter of 1 s elapsed, so 2 s leaves about 1.5; the lower bound allows for Sleep
			// overshoot.
			Assert.InRange(t.RemainingTime, 1.3f, 1.52f);
		}
	}
}
