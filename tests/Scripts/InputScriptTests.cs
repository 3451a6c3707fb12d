/*
 * Tests two input-side scripts. SwipeGesture gets one touch that begins at a point and ends
 * elsewhere some frames later, and fires only for long, flat, fast swipes. ApplicationKiller, in
 * the loaded main menu, ignores errors matching its expected list but counts down and asks the
 * host to quit after any other.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace ScriptTests
{
	public class InputScriptTests : ScriptTest
	{
		// from (100,100): right 400 px in 0.2 s; left; too short; too steep (34 deg); too slow (800 px/s)
		[Theory]
		[InlineData(500, 120, 2, "R"), InlineData(-300, 100, 2, "L"), InlineData(300, 100, 2, ""), InlineData(400, 300, 2, ""), InlineData(500, 100, 5, "")]
		public void SwipeGesture_FiresOnLongFlatFastSwipes(float x, float y, int frames, string expected)
		{
			SwipeGesture s = Make<SwipeGesture>();
			string got = "";
			s.OnSwipeLeft += () => got += "L";
			s.OnSwipeRight += () => got += "R";
			Host.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) });
			Host.Step(0.1f);
			// Each frame is 0.1 s, so 2 frames take 0.2 s: 400 px is 2000 px/s, while 5 frames
			// give 400 / 0.5 = 800 px/s, too slow.
			for (int i = 1; i < frames; i++)
				Host.Step(0.1f);
			Host.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(x, y) });
			Host.Step(0.1f);
			Assert.Equal(expected, got);
		}

		[Fact]
		public void ApplicationKiller_QuitsTenSecondsAfterAnUnexpectedError()
		{
			Scenes.RegisterAll();
			Host.LoadScene("MainMenu");
			Host.Run(1f);
			GameObject killer = Host.Find("ApplicationKiller");
			GUIText label = killer.GetComponent<GUIText>();
			// "WWW Timeout" contains "Timeout", so that error is expected; the warning is not an
			// error at all.
			killer.GetComponent<ApplicationKiller>().expectedErrors = new[] { "Timeout" };
			Debug.LogWarning("a warning");
			Debug.LogError("WWW Timeout");
			Host.Run(11f);
			// Eleven seconds after the expected error nothing has happened: no quit, no label, no
			// error camera.
			Assert.False(Host.QuitRequested);
			Assert.False(label.enabled);
			Assert.Null(Host.Find("ErrorCam"));
			Debug.LogError("boom");
			// An unexpected error shows the countdown from 10 with the message and creates a
			// camera at depth 100.
			Assert.StartsWith("Game became unstable. Restarting game in: 10\n\nboom\n", label.text);
			Assert.True(label.enabled);
			Assert.Equal(100, Host.Find("ErrorCam").GetComponent<Camera>().depth);
			Host.Run(9.5f);
			Assert.False(Host.QuitRequested);
			// Quit is not requested at 9.5 s but is by 10.5 s.
			Host.Run(1f);
			Assert.True(Host.QuitRequested);
		}
	}
}
