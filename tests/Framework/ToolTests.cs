/*
 * Tests for small framework tools: the tab manager and its tabs, the weighted random picker, the
 * random deck, and LantelinUtils' time, calendar and amount helpers. Each test builds its object,
 * or loads the menu for the tabs, then calls it and checks the state and event counts that follow.
 * No test depends on another, and none keeps state between runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrivaVia;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace FrameworkTests
{
	public class FrameworkToolTests : FrameworkTest
	{
		[Fact]
		public void TabsKeepOneTabForward()
		{
			Menu();
			// One step of 0.1 s lets the loaded menu set up its tabs before their state is read.
			Host.Step(0.1f);
			TabsManager tabs = Find<TabsManager>("Canvas/Settings");
			GameObject social = Host.Find("Canvas/Settings/SocialTab"), code = Host.Find("Canvas/Settings/CodeTab");
			// Starting state: tab 0 is shown, so its object is active and the code tab's object is
			// not.
			Assert.Equal((0, true, false), (tabs.ShownTab, social.activeSelf, code.activeSelf));
			int events = 0;
			// Both events of every tab add to one counter, so a real switch is expected to add
			// exactly two: one tab sent back and one brought forward.
			foreach (Tab t in tabs.tabs) { t.OnBroughtForward.AddListener(() => events++); t.OnSentBackward.AddListener(() => events++); }
			tabs.ShowTab(1);
			Assert.Equal((1, 2, false, true), (tabs.ShownTab, events, social.activeSelf, code.activeSelf));
			// Showing the tab already shown, and the indices 2 and -1, which are past the two
			// tabs, must each change nothing: the index stays 1 and the count stays 2.
			tabs.ShowTab(1); tabs.ShowTab(2); tabs.ShowTab(-1);
			Assert.Equal((1, 2), (tabs.ShownTab, events));
		}

		[Fact]
		public void TabFiresOnlyOnChangeAndFirstCall()
		{
			// A lone tab with no manager, so only its own change tracking decides what fires.
			Tab tab = new GameObject("Tab").AddComponent<Tab>();
			int forward = 0, back = 0;
			tab.OnBroughtForward.AddListener(() => forward++);
			tab.OnSentBackward.AddListener(() => back++);
			// The first SendBackward fires even though nothing was shown before; the repeat does
			// not, so back is 1 and forward is 0.
			tab.SendBackward(); tab.SendBackward();
			Assert.Equal((0, 1), (forward, back));
			// The second BringForward is not a change and stays silent; the SendBackward after it
			// is a change, giving forward 1 and back 2.
			tab.BringForward(); tab.BringForward(); tab.SendBackward();
			Assert.Equal((1, 2), (forward, back));
		}

		static Dictionary<string, int> Draw(WeightedRandom<string> w, int n)
		{
			// Counts how often each item comes back from n draws; an item never drawn has no key,
			// which lets callers check the exact set drawn.
			return Enumerable.Range(0, n).Select(i => w.Next()).GroupBy(s => s).ToDictionary(g => g.Key, g => g.Count());
		}

		[Fact]
		public void WeightedRandomPicksByWeight()
		{
			var w = new WeightedRandom<string>();
			// Weights 1, 0 and 3: "z" must never come up, and "a" should take about a quarter of
			// 4000 draws, around 1000, hence the range 850 to 1150.
			var weights = new List<ItemWeight<string>> { ItemWeight<string>.FromItemWeight("a", 1), ItemWeight<string>.FromItemWeight("z", 0), ItemWeight<string>.FromItemWeight("b", 3) };
			w.SetWeights(weights);
			weights.Add(ItemWeight<string>.FromItemWeight("c", 100)); // the picker kept its own copy
			Dictionary<string, int> got = Draw(w, 4000);
			Assert.Equal(new[] { "a", "b" }, got.Keys.OrderBy(k => k));
			Assert.InRange(got["a"], 850, 1150);
			// Against a total of 4, a weight of 1e6 gives "c" almost every draw, so at least 98 of
			// 100.
			w.AddWeight("c", 1e6f);
			Assert.InRange(Draw(w, 100).GetValueOrDefault("c"), 98, 100);
			// SetWeights replaces every earlier weight, including the added "c", so only "d" can
			// be drawn.
			w.SetWeights(new[] { ItemWeight<string>.FromItemWeight("d", 1) });
			Assert.Equal(new[] { "d" }, Draw(w, 20).Keys);
		}

		[Fact]
		public void RandomDeckDrawsEachCardOnceThenEmptiesOrReshuffles()
		{
			// A deck of size zero is null whatever the flag.
			Assert.Null(RandomDeck.FromDeckSize(0, true));
			RandomDeck deck = RandomDeck.FromDeckSize(5, false), again = RandomDeck.FromDeckSize(5, true);
			// Five draws, sorted, give 0 to 4, so each card comes out exactly once in some order.
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Enumerable.Range(0, 5).Select(i => deck.Next()).OrderBy(c => c));
			// The tuple is read left to right: the sixth Next returns -1, and only then is
			// AvailableCards read as 0.
			Assert.Equal((-1, 0), (deck.Next(), deck.AvailableCards));
			deck.Shuffle();
			Assert.Equal(5, deck.AvailableCards);
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Enumerable.Range(0, 5).Select(i => again.Next()).OrderBy(c => c));
			// The deck made with true keeps going after five draws: the sixth is a valid card and
			// four remain, so it refilled to five and drew one.
			Assert.InRange(again.Next(), 0, 4);
			Assert.Equal(4, again.AvailableCards);
		}

		[Fact]
		public void UtilsFormatTimesAndAmounts()
		{
			LantelinUtils u = new GameObject("Utils").AddComponent<LantelinUtils>();
			// 3661 s is 1 h 1 min 1 s; 90061 s adds one day and gains a day field; a negative time
			// shows dashes.
			Assert.Equal(("--:--", "01:01:01", "01:01:01:01"), (u.GetFormattedTime(-1), u.GetFormattedTime(3661), u.GetFormattedTime(90061)));
			// The hours form folds the day into hours, 24 + 1 = 25; the minutes form folds it all
			// into minutes, 1501 min 1 s.
			Assert.Equal(("25:01:01", "1501:01", "--:--"), (u.GetFormattedTime_Hours(90061), u.GetFormattedTime_Minutes(90061), u.GetFormattedTime_Minutes(-1)));
			DateTime t = new DateTime(2024, 3, 10, 22, 30, 0);
			// Arguments are later time, earlier time and hours: exactly two hours counts, one
			// second short does not.
			Assert.Equal((true, false), (u.ElapsedAtLeastXHours(t.AddHours(2), t, 2), u.ElapsedAtLeastXHours(t.AddHours(2).AddSeconds(-1), t, 2)));
			CultureInfo culture = CultureInfo.CurrentCulture;
			// The invariant culture makes the group separator a comma; the caller's culture is put
			// back afterwards.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Assert.Equal("1,234,567", u.GetFormatedAmount(1234567));
			CultureInfo.CurrentCulture = culture;
		}

		// Which of month/day/hour/minute the future time is at least the next of.
		[Theory]
		[InlineData("2024-03-10 10:15:00", "2024-03-10 10:15:59", "")]
		[InlineData("2024-03-10 10:15:59", "2024-03-10 10:16:00", "m")]
		[InlineData("2024-03-10 10:59:00", "2024-03-10 11:00:00", "Hm")]
		[InlineData("2024-03-10 23:59:00", "2024-03-11 00:00:00", "DHm")]
		[InlineData("2024-03-10 11:30:00", "2024-03-11 10:00:00", "DHm")]
		[InlineData("2024-01-31 10:30:00", "2024-02-01 09:00:00", "MDHm")]
		[InlineData("2023-12-31 23:59:00", "2024-01-01 00:00:00", "MDHm")]
		[InlineData("2024-03-11 00:00:00", "2024-03-10 23:59:00", "")]
		[InlineData("2025-01-01 00:00:00", "2024-12-31 23:59:00", "")]
		public void UtilsCalendarSteps(string past, string future, string steps)
		{
			LantelinUtils u = new GameObject("Utils").AddComponent<LantelinUtils>();
			DateTime p = DateTime.Parse(past, CultureInfo.InvariantCulture), f = DateTime.Parse(future, CultureInfo.InvariantCulture);
			// One letter for each check that holds, in the order month, day, hour, minute, so each
			// case reads as a string; the cases show the checks follow calendar boundaries, not
			// elapsed time, and are false when the future time is earlier.
			Assert.Equal(steps, (u.IsAtLeastNextMonth(f, p) ? "M" : "") + (u.IsAtLeastNextDay(f, p) ? "D" : "") + (u.IsAtLeastNextHour(f, p) ? "H" : "") + (u.IsAtLeastNextMinute(f, p) ? "m" : ""));
		}
	}
}
