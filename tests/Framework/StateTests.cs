/*
 * Tests what the framework keeps across a simulated later run. Reload resets the engine, reuses
 * the same prefs file and rebuilds the menu, so any value still read afterwards must have been
 * saved. Covered here are savers, currency and its stats, energy and its replenish timer, calendar
 * and game-day checkers, reward paths, stats, achievements and the rate-me link. Some tests write
 * saved keys directly through the saver to make time seem to have passed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrivaVia;
using UnityEngine;
using UnityStandIn;
using Xunit;
using L = BrivaVia.Lantelin;

namespace FrameworkTests
{
	public class FrameworkStateTests : FrameworkTest
	{
		/// <summary>
		/// The type is chosen at run time, so its public saveTag field is set by reflection. The
		/// tag keeps each saver's keys apart.
		/// </summary>
		static AbstractSaver Saver(Type type, string tag)
		{
			AbstractSaver s = (AbstractSaver)new GameObject("Saver").AddComponent(type);
			type.GetField("saveTag").SetValue(s, tag);
			return s;
		}

		[Theory]
		[InlineData(typeof(SaverObscuredPrefs), true)]
		[InlineData(typeof(SaverPlayerPrefs), false)]
		public void SaverKeepsWhatALaterRunLoads(Type type, bool longs)
		{
			AbstractSaver s = Saver(type, "A");
			// The long is far outside int range; only the first saver type is expected to load it
			// back, and the other loads 0.
			s.Save(7, "i"); s.Save(1.5f, "f"); s.Save("text", "s"); s.Save(true, "b"); s.Save(-8586000000000000000L, "n");
			s.Save(new List<int> { 3, 4 }, "l");
			s.Save(new Dictionary<string, int> { { "x", 1 }, { "y", 2 } }, "d");
			// The engine is reset onto the same prefs file without rebuilding the menu, since only
			// the saved file matters here.
			Host.Reset(); Host.SetPlayerPrefsPath(prefsPath);
			s = Saver(type, "A");
			Assert.Equal((7, 1.5f, "text", true), (s.Load<int>("i"), s.Load<float>("f"), s.Load<string>("s"), s.Load<bool>("b")));
			Assert.Equal(longs ? -8586000000000000000L : 0L, s.Load<long>("n"));
			Assert.Equal(new[] { 3, 4 }, s.LoadList<int>("l"));
			Assert.Equal(new Dictionary<string, int> { { "x", 1 }, { "y", 2 } }, s.LoadDictionary<string, int>("d"));
			// A saver with another tag sees none of A's keys and returns empty, not null, lists
			// and dictionaries.
			AbstractSaver other = Saver(type, "B");
			Assert.False(other.Exists("i"));
			Assert.Empty(other.LoadList<int>("l"));
			Assert.Empty(other.LoadDictionary<string, int>("d"));
		}

		[Fact]
		public void CurrencyClampsAtZeroCountsInAndOutAndIsKept()
		{
			Menu();
			Currency gold = L.Currency.GetCurrency(CurrencyManager.CURRENCY_TYPE.GOLD);
			Assert.Same(L.Currency.Gems, L.Currency.GetCurrency(CurrencyManager.CURRENCY_TYPE.GEMS));
			int changed = 0;
			gold.CurrencyChanged += () => changed++;
			Assert.Equal(100, gold.Amount);
			// Trace from 100: +50 gives 150, -30 gives 120, setting 120 changes nothing, and -500
			// clamps to 0. That makes three change events. Earned is 50 and spent is 30 + 120 =
			// 150, not 500.
			gold.Amount += 50; gold.Amount -= 30; gold.Amount = 120; gold.Amount -= 500;
			Assert.Equal((0, 3), (gold.Amount, changed));
			Reload();
			Assert.Equal((0, 10), (L.Currency.Gold.Amount, L.Currency.Gems.Amount));
			Assert.Equal((50, 150), (Find<Stat_Int>("Lantelin/Stats/GoldEarned").Overall, Find<Stat_Int>("Lantelin/Stats/GoldSpent").Overall));
		}

		[Fact]
		public void SpentEnergyAndItsTimerAreKept()
		{
			Menu();
			Energy food = L.Energy.Food;
			Assert.Equal((5, -1), (food.CurrentAmount, food.SecondsToReplenish));
			// Taking 9 from 5 clamps at 0 and starts the replenish timer, whose next time is saved
			// and so survives the reload.
			food.CurrentAmount -= 9;
			Reload();
			Assert.Equal(0, L.Energy.Food.CurrentAmount);
			Assert.InRange(L.Energy.Food.SecondsToReplenish, 590, 599);
			// a running timer started again keeps its new time
			L.Saver.Lantelin.Save(DateTime.Now.AddSeconds(100).ToBinary(), "Timer.TimerAction.Energy.Food.nextActionDateTime");
			Reload();
			L.Timer.StartTimer(L.Timer.GetTimer("Energy.Food"));
			Reload();
			// The 100 s written above would give about 100; 590–599 shows StartTimer saved a full
			// new span instead.
			Assert.InRange(L.Energy.Food.SecondsToReplenish, 590, 599);
		}

		[Fact]
		public void EnergyComesBackOnePerSpanUntilFull()
		{
			Menu();
			Energy e = Add<Energy>("Quick", x => { x.MaxAmount = 2; x.startingAmount = 2; x.replenishDuration = new TimerSpan { seconds = 1 }; });
			Host.Step(1f); Host.Step(0.5f); // the timer's 1 s check now falls half a second from here
			e.CurrentAmount = 0;
			// After 1.9 s one unit is back and the next is under a second away. After 0.9 s more
			// the energy is full, and the timer stops, reported as -1.
			Host.RunRealTime(1.9f);
			Assert.Equal(1, e.CurrentAmount);
			Assert.InRange(e.SecondsToReplenish, 0, 1);
			Host.RunRealTime(0.9f);
			Assert.Equal((2, -1), (e.CurrentAmount, e.SecondsToReplenish));
		}

		[Fact]
		public void TimeCheckersAreDueUntilCheckedAndKeepTheCheck()
		{
			// Avoids a minute rolling over between saving the check and reading it after the
			// reload.
			while (DateTime.Now.Second == 59)
				Thread.Sleep(100);
			Menu();
			var day = Add<NextDayChecker>("C"); var hour = Add<NextHourChecker>("C"); var minute = Add<NextMinuteChecker>("C");
			// No check has been saved yet, so all three are due.
			Assert.Equal((true, true, true), (day.IsNextDay(), hour.IsNextHour(), minute.IsNextMinute()));
			day.SetCheckAtNow(); hour.SetCheckAtNow(); minute.SetCheckAtNow();
			Reload();
			day = Add<NextDayChecker>("C"); hour = Add<NextHourChecker>("C"); minute = Add<NextMinuteChecker>("C");
			Assert.Equal((false, false, false), (day.IsNextDay(), hour.IsNextHour(), minute.IsNextMinute()));
		}

		[Fact]
		public void GameDayCheckerWaitsForTheNextGameDayStart()
		{
			Menu();
			var eight = Add<NextGameDayChecker_Hours>("Eight", c => c.gameDayHours = 8);
			// Before any check, a game day is due now, with 0 seconds left.
			Assert.Equal((true, 0), (eight.IsNextGameDay(), eight.GetSecondToNextGameDay()));
			eight.SetCheckAtNow();
			DateTime now = DateTime.Now;
			// Game days start at hours 0, 8 and 16. For example, at 13:20 this gives 16:00 - 13:20
			// = 9600 s; the range allows for seconds passing before the query.
			int left = (int)(now.Date.AddHours(now.Hour / 8 * 8 + 8) - now).TotalSeconds;
			Reload();
			eight = Add<NextGameDayChecker_Hours>("Eight", c => c.gameDayHours = 8);
			Assert.False(eight.IsNextGameDay());
			Assert.InRange(eight.GetSecondToNextGameDay(), left - 3, left);
		}

		// A new run; when a game day has passed, the sign-up checker's saved next game day is in the past.
		RewardPath NextRun(bool dayPassed)
		{
			Reload();
			if (dayPassed)
				L.Saver.Lantelin.Save(DateTime.Now.AddHours(-1).ToBinary(), "NextGameDayChecker_Hours.SignUp_RewardPath_Hours.nextGameDay");
			return Add<RewardPath>("Path", p => { p.rewardPathLength = 2; p.cyclic = true; });
		}

		[Fact]
		public void RewardPathMovesOnAfterAClaimOnlyOnANewGameDay()
		{
			Menu();
			RewardPath p = Add<RewardPath>("Path", x => { x.rewardPathLength = 2; x.cyclic = true; });
			int claimed = 0;
			p.CurrentRewardClaimedEvent += () => claimed++;
			Assert.False(p.IsRewardClaimed(0));
			// A second claim on the same reward raises no event.
			p.ClaimCurrentReward(); p.ClaimCurrentReward();
			Assert.Equal((1, true), (claimed, p.IsRewardClaimed(0)));
			// Trace: on the same day it stays on 0. On a new day after a claim it moves to 1, but
			// only when the reward was claimed. With length 2 and cyclic, the step after 1 is 0.
			p = NextRun(false);
			Assert.Equal((0, true), (p.CurrentReward, p.IsRewardClaimed(0)));
			p = NextRun(true);
			Assert.Equal((1, false), (p.CurrentReward, p.IsRewardClaimed(1)));
			p = NextRun(true);
			Assert.Equal(1, p.CurrentReward); // not claimed: no move
			p.ClaimCurrentReward();
			p = NextRun(true);
			Assert.Equal((0, false), (p.CurrentReward, p.IsRewardClaimed(0))); // cyclic: back to the start
		}

		[Fact]
		public void DailyRewardPathAdvancesPastAClaimAndWraps()
		{
			Menu();
			DailyRewardPath d = L.SignUp.DailyRewardPath;
			int claimed = 0;
			d.CurrentRewardClaimedEvent += () => claimed++;
			// Each SetNextDay makes the current reward claimable; the next one stays locked until
			// its own day.
			d.SetNextDay();
			Assert.Equal((0, true), (d.CurrentReward, d.IsRewardClaimable(0)));
			d.ClaimCurrentReward(); d.ClaimCurrentReward();
			Assert.Equal((1, false), (claimed, d.IsRewardClaimable(0)));
			d.SetNextDay();
			Assert.Equal((1, true, false), (d.CurrentReward, d.IsRewardClaimable(1), d.IsRewardClaimable(2)));
			// Twenty-nine more claim-and-advance steps from reward 1 bring it back to 0, with that
			// reward no longer marked claimed.
			for (int i = 1; i < 30; i++) { d.ClaimCurrentReward(); d.SetNextDay(); }
			Assert.Equal((0, false), (d.CurrentReward, d.IsRewardClaimed(0)));
		}

		[Fact]
		public void DailyRewardPathSavesItsState()
		{
			Menu();
			L.SignUp.DailyRewardPath.ClaimCurrentReward(); L.SignUp.DailyRewardPath.SetNextDay();
			Reload();
			DailyRewardPath d = L.SignUp.DailyRewardPath;
			// The claim and the advance were both saved: reward 0 is claimed and reward 1 is
			// current and claimable.
			Assert.Equal((1, true, false, true), (d.CurrentReward, d.IsRewardClaimed(0), d.IsRewardClaimed(1), d.IsRewardClaimable(1)));
		}

		[Fact]
		public void StatsResetDailyThenOverall()
		{
			Menu();
			Find<Stat_Int>("Lantelin/Stats/GemsEarned").Add(5);
			Find<Stat_Bool>("Lantelin/Stats/GameRated").SetTrue();
			Find<Stat_Float>("Lantelin/Stats/DamageDealt").Add(2.5f);
			L.Stats.ResetDaily();
			Reload();
			var i = Find<Stat_Int>("Lantelin/Stats/GemsEarned"); var b = Find<Stat_Bool>("Lantelin/Stats/GameRated"); var f = Find<Stat_Float>("Lantelin/Stats/DamageDealt");
			// ResetDaily zeroed only the daily values. The overall ones came back from the save,
			// and ResetOverall then zeroes those too.
			Assert.Equal((0, 5, false, true, 0f, 2.5f), (i.Daily, i.Overall, b.Daily, b.Overall, f.Daily, f.Overall));
			L.Stats.ResetOverall();
			Assert.Equal((0, false, 0f), (i.Overall, b.Overall, f.Overall));
		}

		[Fact]
		public void AchievementsCompleteAtTheirTierLimits()
		{
			Menu();
			AbstractAchievement[] a = L.Achievements.Achievements; // Critic (bool), GoldDigger (int), Brawler (float)
			Assert.False(a[0].Completed);
			Find<Stat_Bool>("Lantelin/Stats/GameRated").SetTrue();
			Assert.True(a[0].Completed);
			L.Currency.Gold.Amount += 999;
			// Gold is 1099 here, yet progress is 999, so progress follows gold earned, not the
			// amount held.
			Assert.Equal((999f, 1000f, false), (a[1].CurrentProgress, a[1].MaxProgress, a[1].Completed));
			L.Currency.Gold.Amount += 1;
			Assert.True(a[1].Completed);
			a[1].CurrentTier = a[1].MaxTier;
			// At its top tier the achievement has a new name, reward and limit, so it is no longer
			// complete.
			Assert.Equal(("Gold Hoarder", 50, false), (a[1].Name, a[1].RewardAmount, a[1].Completed));
			Find<Stat_Float>("Lantelin/Stats/DamageDealt").Add(999.5f);
			Assert.False(a[2].Completed);
			Find<Stat_Float>("Lantelin/Stats/DamageDealt").Add(0.5f);
			Assert.True(a[2].Completed);
		}

		[Fact]
		public void RateMeOpensItsLinkAndKeepsRated()
		{
			Menu();
			Assert.False(L.RateMe.AlreadyRated);
			L.RateMe.OpenRateMe();
			Assert.Equal(new[] { "market://details?id=com.example.app" }, Host.OpenedURLs);
			L.RateMe.AlreadyRated = true;
			// The engine reset in Reload empties the opened-link list, so the last check sees only
			// what the empty link opens.
			Reload();
			Assert.True(L.RateMe.AlreadyRated);
			L.RateMe.GooglePlay_link = "";
			L.RateMe.OpenRateMe();
			Assert.Empty(Host.OpenedURLs);
		}
	}
}
