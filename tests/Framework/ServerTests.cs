/*
 * Tests the menu's server-facing parts: the social buttons, code redemption against a codes file,
 * custom data with its queued callbacks, and the new-game and message feeds with their filters and
 * fallback. Each feed is served from a copy of a stub file with a few top-level values replaced,
 * so each case changes one field. Each check follows the same steps. It subscribes to the
 * component's events and starts a check. It then runs the engine briefly so the file load can
 * finish, and reads back what the events recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaVia;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using L = BrivaVia.Lantelin;

namespace FrameworkTests
{
	public class FrameworkServerTests : FrameworkTest
	{
		[Fact]
		public void SocialButtonsOpenTheirLinksAndRecordThem()
		{
			Menu();
			// One frame lets the menu finish starting; clearing afterwards leaves only what the
			// six clicks add.
			Host.Step(0.1f);
			Host.OpenedURLs.Clear(); Host.AnalyticsEvents.Clear();
			string[] names = { "Twitter", "Facebook", "Web", "MoreGames", "Reddit", "Patreon" };
			foreach (string name in names)
				Find<Button>("Canvas/Settings/SocialTab/" + name + "Button").onClick.Invoke();
			// The sequence match shows each click opens exactly one link, in the order of the
			// names.
			Assert.Equal(new[] { "http://twitter.com/ExampleStudio", "http://www.facebook.com/pages/Example-Studio/000000000000000",
				"http://www.studio.example", "https://play.google.com/store/apps/developer?id=Example+Studio",
				"https://www.reddit.com/r/ExampleStudio", "https://www.patreon.com/ExampleStudio" }, Host.OpenedURLs);
			// Each click also records one event named after its button, e.g. "Social.Reddit".
			Assert.Equal(names.Select(n => "Social." + n), Host.AnalyticsEvents);
		}

		static CodeRedeemer Redeemer(string url) { return Add<CodeRedeemer>("Codes", r => r.url = url); }

		// "ok" when the code is redeemable, else the reason given.
		static string Redeem(CodeRedeemer r, string code)
		{
			// If neither event fires within the run, "nothing" is returned, so a stalled load
			// fails the assertion instead of passing.
			string got = "nothing";
			Action<string> ok = c => got = "ok";
			Action<string, string> no = (c, why) => got = why;
			// The handlers are removed afterwards so a later check on the same redeemer does not
			// write into this call's variable.
			r.CodeRedeemable += ok; r.CodeNonredeemable += no;
			r.CheckCode(code);
			Host.Run(0.1f);
			r.CodeRedeemable -= ok; r.CodeNonredeemable -= no;
			return got;
		}

		/// <summary>
		/// TESTER is refused here, but the next test accepts it once the device id is set.
		/// </summary>
		[Theory]
		[InlineData("NOPE", "Not a valid code")]
		[InlineData("EXPIRED", "Not a valid code")]
		[InlineData("TESTER", "Not a valid code")]
		[InlineData("IOSONLY", "Not a valid code")]
		public void CodeOutcomes(string code, string outcome)
		{
			Menu();
			Assert.Equal(outcome, Redeem(Redeemer(Scenes.ServerUrl + "codes.json"), code));
		}

		[Fact]
		public void TestCodeRedeemsOnATestDevice()
		{
			// The old value is restored in finally because tests share the process environment; if
			// it was unset, id is null and restoring null removes it again.
			string id = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
			Environment.SetEnvironmentVariable("UNITY_DEVICE_ID", "test-device-0001");
			try
			{
				Menu();
				Assert.Equal("ok", Redeem(Redeemer(Scenes.ServerUrl + "codes.json"), "TESTER"));
			}
			finally { Environment.SetEnvironmentVariable("UNITY_DEVICE_ID", id); }
		}

		/// <summary>
		/// A truncated file and an empty file fail by different reasons.
		/// </summary>
		[Theory]
		[InlineData("{\"Codes\": [", "Data can not be parsed")]
		[InlineData("", "Null data")]
		public void CodeDataUnreadable(string text, string outcome)
		{
			Menu();
			Assert.Equal(outcome, Redeem(Redeemer(Url("codes.json", text)), "WELCOME"));
		}

		[Fact]
		public void CustomDataRunsWaitingActionsOnceLoaded()
		{
			Menu();
			CustomData d = L.Social.Server.CustomData;
			var got = new List<CustomData.CustomDataData>();
			// The data is not loaded yet, so the action waits and the list stays empty until the
			// engine runs.
			d.CallActionAfterLoad(got.Add);
			Assert.Empty(got);
			Host.Run(0.1f);
			// Once loaded, the action runs at once, with no further run needed, and gets the same
			// object the waiting one got.
			d.CallActionAfterLoad(got.Add);
			Assert.Equal(2, got.Count);
			Assert.Same(got[0], got[1]);
			Assert.Equal(new[] { true, true }, got[0].custom_bools);
			Assert.Equal(new[] { 1.5f, 0.75f }, got[0].custom_floats);
			Assert.Empty(got[0].custom_ints);
		}

		[Fact]
		public void CustomDataUnreadableGivesNull()
		{
			Menu();
			// With unreadable JSON, the waiting action still runs but gets null. The placeholder
			// at index 0 makes index 1 the value passed, which tells a null argument apart from no
			// call.
			CustomData d = Add<CustomData>("Data", c => c.customDataUrl = Url("customData.json", "{oops"));
			var got = new List<CustomData.CustomDataData> { new CustomData.CustomDataData() };
			d.CallActionAfterLoad(got.Add);
			Host.Run(0.1f);
			Assert.Equal((false, 2), (d.IsReady, got.Count));
			Assert.Null(got[1]);
		}

		MonoBehaviour Feed(string file, string changes)
		{
			// Files starting with "newgame" give a NewGame with game id "DL"; all others give a
			// Messenger.
			if (file.StartsWith("newgame"))
				return Add<NewGame>("Feed", g => { g.gameID = "DL"; g.masterUrl = Serve(file, changes); });
			return Add<Messenger>("Feed", m => m.messageUrl = Serve(file, changes));
		}

		// 1 when the feed shows its data, -1 when it is filtered out.
		static int Check(MonoBehaviour feed)
		{
			// Detection adds 1 and no detection subtracts 1, so 1 means shown, -1 filtered out,
			// and 0 means no answer arrived within the run.
			int r = 0;
			Action yes = () => r++, no = () => r--;
			Action<Messenger> found = m => r++;
			if (feed is NewGame g) { g.NewGameDetected += yes; g.NoGameDetected += no; g.CheckNewGame(); }
			else { var m = (Messenger)feed; m.NewMessageDetected += found; m.NoMessageDetected += no; m.CheckNewMessage(); }
			Host.Run(0.2f);
			return r;
		}

		/// <summary>
		/// DEVICE becomes this device's id, so listing it lets a test-mode feed through. A new-game
		/// entry naming the checking game's own id "DL" is filtered out, and so is one limited to
		/// iOS.
		/// </summary>
		[Theory]
		[InlineData("newgame_master.json", "", 1)]
		[InlineData("newgame_master.json", "\"valid\": false", -1)]
		[InlineData("newgame_master.json", "\"gameID\": \"DL\"", -1)]
		[InlineData("newgame_master.json", "\"testMode\": true", -1)]
		[InlineData("newgame_master.json", "\"testMode\": true, \"testDevices\": [\"x\", \"DEVICE\"]", 1)]
		[InlineData("newgame_master.json", "\"platforms\": [\"iOS\"]", -1)]
		[InlineData("message_app.json", "", 1)]
		[InlineData("message_app.json", "\"valid\": false", -1)]
		[InlineData("message_app.json", "\"testMode\": true", -1)]
		[InlineData("message_app.json", "\"testMode\": true, \"testDevices\": [\"x\", \"DEVICE\"]", 1)]
		[InlineData("message_app.json", "\"platforms\": [\"iOS\"]", -1)]
		public void FeedFilters(string file, string changes, int shown)
		{
			Menu();
			Assert.Equal(shown, Check(Feed(file, changes)));
		}

		[Theory]
		[InlineData("newgame_master.json")]
		[InlineData("message_app.json")]
		public void ResolvedFeedVersionIsNotShownAgain(string file)
		{
			Menu();
			MonoBehaviour feed = Feed(file, "");
			Assert.Equal(1, Check(feed));
			// Resolving marks the current version; after a reload the same version stays hidden,
			// while version 2 shows again.
			if (feed is NewGame g) g.SetCurrentNewGameAsResolved(); else ((Messenger)feed).SetCurrentMessageAsResolved();
			Assert.Equal(-1, Check(feed));
			Reload();
			Assert.Equal((-1, 1), (Check(Feed(file, "")), Check(Feed(file, "\"version\": 2"))));
		}

		[Fact]
		public void ServerFallsBackFromGameToAppThenAllMessages()
		{
			Menu();
			// The app-specific messenger's feed is marked invalid, so messages must come from the
			// all-messages messenger.
			SocialServer s = Add<SocialServer>("Server", x =>
			{
				x.NewGame = x.gameObject.AddComponent<NewGame>();
				x.NewGame.gameID = "SR";
				x.NewGame.masterUrl = Serve("newgame_master.json", "");
				x.MessageReceiver = x.gameObject.AddComponent<MessageReceiver>();
				x.MessageReceiver.messangerAppSpecific = new GameObject("App").AddComponent<Messenger>();
				x.MessageReceiver.messangerAppSpecific.messageUrl = Serve("message_app.json", "\"valid\": false");
				x.MessageReceiver.messangerAll = new GameObject("All").AddComponent<Messenger>();
				x.MessageReceiver.messangerAll.messageUrl = Serve("message_all.json", "");
			});
			int games = 0, messages = 0;
			s.NewGameDetected += () => games++;
			s.NewMessageDetected += () => messages++;
			s.CheckNewData();
			Host.Run(0.3f);
			s.CheckNewData();
			Host.Run(0.3f);
			// Across both checks no new-game event fired and exactly one message event did, and
			// the all-messages messenger became the current one.
			Assert.Equal((0, 1), (games, messages));
			Assert.Same(s.MessageReceiver.messangerAll, s.MessageReceiver.CurrentMessenger);
		}
	}
}
