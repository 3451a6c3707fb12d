using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// The MainMenu scene as the example builds it, driven through what a user touches and sees.
public class MainMenuTests : EngineTest
{
	const string Gold = "Canvas/TopBar/GoldLabel", Gems = "Canvas/TopBar/GemsLabel", Code = "Canvas/CodeRedeemerPanel/Panel/",
		Game = "Canvas/SocialPanel/GamePanel", Message = "Canvas/SocialPanel/MessagePanel";

	static void Load() { Scenes.RegisterAll(); Host.LoadScene("MainMenu"); Host.Run(0.5f); }

	// A new run of the game over the same saved state.
	void LoadInALaterRun() { Host.Reset(); Host.SetPlayerPrefsPath(prefsPath); Load(); }

	// As the example's "click": only an active, interactable button.
	static void Click(string path)
	{
		Button b = Host.Find(path).GetComponent<Button>();
		Assert.True(b.gameObject.activeInHierarchy && b.enabled && b.interactable, path);
		b.onClick.Invoke();
	}

	static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }

	static bool Shown(string path) { return Host.Find(path).activeInHierarchy; }

	// Settings, Code tab, "Redeem a code", type, Redeem; the result the panel shows.
	static string Redeem(string code)
	{
		Click("Canvas/Settings/CodeTabButton");
		Click("Canvas/Settings/CodeTab/RedeemCodeButton");
		Assert.False(Host.Find(Code + "RedeemButton").GetComponent<Button>().interactable);
		Host.Find(Code + "CodeInput").GetComponent<InputField>().text = code;
		Click(Code + "RedeemButton");
		Host.Run(2.5f);
		Assert.True(Shown(Code + "Result"));
		return Text(Code + "Result");
	}

	// The gold and the redeemed code are saved: a later run shows the gold and refuses that code, not another.
	[Fact]
	public void RedeemedCodeGrantsItsGoldOnce()
	{
		Load();
		Assert.Equal("100", Text(Gold));
		Assert.Equal("Success! 500 gold to welcome you!", Redeem("WELCOME"));
		Assert.Equal("600", Text(Gold));
		LoadInALaterRun();
		Assert.Equal("600", Text(Gold));
		Assert.Equal("Code already redeemed", Redeem("welcome"));
		Assert.Equal("600", Text(Gold));
		Assert.Equal("Success! 25 gems for you!", Redeem("gems25"));
		Assert.Equal(("600", "35"), (Text(Gold), Text(Gems)));
	}

	[Fact]
	public void NewGameShowsAndItsLinkOpensAndRewardsGems()
	{
		Load();
		Assert.True(Shown(Game));
		Assert.Equal(("Sky Raiders", "Play", "30"), (Text(Game + "/Name"), Text(Game + "/LinkButton/Text"), Text(Game + "/LinkButton/Reward/Price")));
		Assert.False(Shown(Message));
		Assert.Equal("10", Text(Gems));
		Click(Game + "/LinkButton");
		Assert.Equal(new[] { "https://www.studio.example/skyraiders/android" }, Host.OpenedURLs);
		Assert.False(Shown(Game));
		Assert.Equal("40", Text(Gems));
	}

	// A followed game is not shown again: in a later run it gives way to the app's message.
	[Fact]
	public void FollowedGameGivesWayToTheAppsMessage()
	{
		Load();
		Click(Game + "/LinkButton");
		LoadInALaterRun();
		Assert.Equal("40", Text(Gems));
		Assert.False(Shown(Game));
		Assert.True(Shown(Message));
		Assert.Equal(("Thank you for playing!", "30"), (Text(Message + "/Subject"), Text(Message + "/GotItButton/Reward/Price")));
		Assert.False(Shown(Message + "/LinkButton"));
		Click(Message + "/GotItButton");
		Assert.Empty(Host.OpenedURLs);
		Assert.False(Shown(Message));
		Assert.Equal("70", Text(Gems));
	}
}
