// The "MainMenu" scene, built in code as the game's scene holds it: the Lantelin framework object
// with its managers, MMManager, and the UI that the framework drives (blank placeholder art).
// The battle and menu parts add theirs through the two partial hooks at the end of Build.
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;
using static Scenes;

public static partial class MainMenuScene
{
	// What the other parts of the scene may wire to.
	public static BrivaVia.Lantelin lantelin;
	/// <summary>
	/// mmManager is made before the canvas because the code redeemer and social panels subscribe
	/// its reward methods.
	/// </summary>
	public static MMManager mmManager;
	public static GameObject canvas;

	/// <summary>
	/// Builds in an order the wiring depends on: mmManager before the panels that subscribe to it,
	/// the code redeemer panel before the settings that open it, and the two part hooks last so
	/// that lantelin, mmManager and canvas are already set.
	/// </summary>
	public static void Build()
	{
		lantelin = BuildLantelin();
		mmManager = Make<MMManager>("MMManager", null);

		canvas = Make("Canvas", null);
		BuildTopBar(canvas);
		CodeRedeemerPanel codeRedeemerPanel = BuildCodeRedeemerPanel(canvas);
		BuildSettings(canvas, codeRedeemerPanel);
		BuildSocialPanel(canvas);

		Make("ApplicationKiller", null, typeof(GUIText), typeof(ApplicationKiller));

		// BuildBattlePart is defined in the battle part of this class; a partial method with no
		// body compiles away along with its call.
		BuildBattlePart(canvas);
		BuildShopPart(canvas);
	}

	static partial void BuildBattlePart(GameObject canvas);
	static partial void BuildShopPart(GameObject canvas);

	static BrivaVia.Lantelin BuildLantelin()
	{
		// The Lantelin object is the root; each manager is a child object with its own subobjects
		// and is stored on a Lantelin field.
		BrivaVia.Lantelin l = Make<BrivaVia.Lantelin>("Lantelin", null);
		GameObject root = l.gameObject;

		l.saver = Make<SaverManager>("Saver", root);
		// Two savers are told apart by saveTag: "Lantelin" for the framework and "Game" for the
		// game.
		SaverObscuredPrefs lantelinSaver = Make<SaverObscuredPrefs>("Lantelin", l.saver.gameObject);
		lantelinSaver.saveTag = "Lantelin";
		SaverObscuredPrefs gameSaver = Make<SaverObscuredPrefs>("Game", l.saver.gameObject);
		gameSaver.saveTag = "Game";
		l.saver.Lantelin = lantelinSaver;
		l.saver.Game = gameSaver;

		l.utils = Make<LantelinUtils>("Utils", root);
		l.timer = Make<BrivaVia.Timer>("Timer", root);

		// Stats first: the currencies and achievements point at them.
		l.stats = Make<StatsManager>("Stats", root);
		GameObject statsGO = l.stats.gameObject;
		Stat_Int goldEarned = Make<Stat_Int>("GoldEarned", statsGO);
		Stat_Int goldSpent = Make<Stat_Int>("GoldSpent", statsGO);
		Stat_Int gemsEarned = Make<Stat_Int>("GemsEarned", statsGO);
		Stat_Int gemsSpent = Make<Stat_Int>("GemsSpent", statsGO);
		Stat_Bool gameRated = Make<Stat_Bool>("GameRated", statsGO);
		Stat_Float damageDealt = Make<Stat_Float>("DamageDealt", statsGO);
		// Of the six stats, only goldSpent goes on a StatsManager field; the others are held by
		// the currencies and achievements that point at them.
		l.stats.goldSpent = goldSpent;

		l.currency = Make<CurrencyManager>("Currency", root);
		l.currency.Gold = Make<Currency>("Gold", l.currency.gameObject);
		l.currency.Gold.startingAmount = 100;
		// Each currency points at an earned stat and a spent stat as stat_Inc and stat_Dec; gold
		// starts at 100, gems at 10.
		l.currency.Gold.stat_Inc = goldEarned;
		l.currency.Gold.stat_Dec = goldSpent;
		l.currency.Gems = Make<Currency>("Gems", l.currency.gameObject);
		l.currency.Gems.startingAmount = 10;
		l.currency.Gems.stat_Inc = gemsEarned;
		l.currency.Gems.stat_Dec = gemsSpent;

		l.energy = Make<EnergyManager>("Energy", root);
		l.energy.Food = Make<Energy>("Food", l.energy.gameObject);
		l.energy.Food.MaxAmount = 5;
		l.energy.Food.startingAmount = 5;
		// Food holds up to 5 and starts full, with a replenishDuration of 10 minutes.
		l.energy.Food.replenishDuration = new TimerSpan { days = 0, hours = 0, minutes = 10, seconds = 0 };

		l.signUp = Make<SignUp>("SignUp", root);
		l.signUp.DailyRewardPath = Make<DailyRewardPath>("DailyRewardPath", l.signUp.gameObject);
		// A cyclic daily reward path of 30 steps.
		l.signUp.DailyRewardPath.cyclic = true;
		l.signUp.DailyRewardPath.rewardPathLength = 30;

		l.nextTimeChecker = Make<NextTimeChecker>("NextTimeChecker", root);
		l.nextTimeChecker.SignUp_RewardPath_Hours = Make<NextGameDayChecker_Hours>("SignUp_RewardPath_Hours", l.nextTimeChecker.gameObject);
		// Game day lengths in hours: 24 for the reward path and 8 for the shop refresh, so three
		// shop refreshes fit in one reward day.
		l.nextTimeChecker.SignUp_RewardPath_Hours.gameDayHours = 24;
		l.nextTimeChecker.ShopRefresh_Hours = Make<NextGameDayChecker_Hours>("ShopRefresh_Hours", l.nextTimeChecker.gameObject);
		l.nextTimeChecker.ShopRefresh_Hours.gameDayHours = 8;

		l.rateMe = Make<RateMe>("RateMe", root);

		l.social = Make<SocialManager>("Social", root);
		BuildSocialServer(l.social);

		l.achievements = Make<AchievementManager>("Achievements", root);
		GameObject achievementsGO = l.achievements.gameObject;

		// Critic has one tier bound to the gameRated stat that pays 10 gems.
		Achievement_Bool rated = Make<Achievement_Bool>("Critic", achievementsGO);
		rated.tiers = new[] {
			new Tier_Bool { name = "Critic", description = "Rate the game", boolStat = gameRated, rewardCurrency = l.currency.Gems, rewardAmount = 10 }
		};

		Achievement_Int gold = Make<Achievement_Int>("GoldDigger", achievementsGO);
		gold.sourceStat = goldEarned;
		// Gold tiers count goldEarned, not the gold held: 1000 pays 10 gems, 10000 pays 50.
		gold.tiers = new[] {
			new Tier_Int { name = "Gold Digger", description = "Earn 1,000 gold", limit = 1000, rewardCurrency = l.currency.Gems, rewardAmount = 10 },
			new Tier_Int { name = "Gold Hoarder", description = "Earn 10,000 gold", limit = 10000, rewardCurrency = l.currency.Gems, rewardAmount = 50 }
		};

		Achievement_Float damage = Make<Achievement_Float>("Brawler", achievementsGO);
		damage.sourceStat = damageDealt;
		// Brawler reads damageDealt, a float stat, and pays 100 gold at 1000.
		damage.tiers = new[] {
			new Tier_Float { name = "Brawler", description = "Deal 1,000 damage", limit = 1000f, rewardCurrency = l.currency.Gold, rewardAmount = 100 }
		};

		// The achievement manager holds the three achievements in this order.
		l.achievements.Achievements = new AbstractAchievement[] { rated, gold, damage };

		return l;
	}

	// The social server and its feeds, pointed at the game server (Scenes.ServerUrl).
	static void BuildSocialServer(SocialManager social)
	{
		// Every feed address is ServerUrl with a file name appended by plain concatenation, so
		// ServerUrl must end with its own path separator.
		string server = ServerUrl;

		social.Server = Make<SocialServer>("Server", social.gameObject);
		GameObject serverGO = social.Server.gameObject;

		social.Server.NewGame = Make<NewGame>("NewGame", serverGO);
		social.Server.NewGame.gameID = "DL";
		social.Server.NewGame.masterUrl = server + "newgame_master.json";

		social.Server.MessageReceiver = Make<MessageReceiver>("MessageReceiver", serverGO);
		GameObject receiverGO = social.Server.MessageReceiver.gameObject;
		social.Server.MessageReceiver.messangerAppSpecific = Make<Messenger>("Messenger_App", receiverGO);
		social.Server.MessageReceiver.messangerAppSpecific.messageUrl = server + "message_app.json";
		social.Server.MessageReceiver.messangerAll = Make<Messenger>("Messenger_All", receiverGO);
		social.Server.MessageReceiver.messangerAll.messageUrl = server + "message_all.json";

		social.Server.CustomData = Make<CustomData>("CustomData", serverGO);
		social.Server.CustomData.customDataUrl = server + "customData.json";

		social.Server.CodeRedeemer = Make<CodeRedeemer>("CodeRedeemer", serverGO);
		social.Server.CodeRedeemer.url = server + "codes.json";
	}

	static void BuildTopBar(GameObject canvas)
	{
		GameObject topBar = Make("TopBar", canvas);

		// Five labels, each a Text plus a label component whose flag picks what it shows: gold,
		// gems, food amount, food refill time and shop refresh time.
		CurrencyLabel gold = Make("GoldLabel", topBar, typeof(Text), typeof(CurrencyLabel)).GetComponent<CurrencyLabel>();
		gold.text = gold.GetComponent<Text>();
		gold.gold = true;

		CurrencyLabel gems = Make("GemsLabel", topBar, typeof(Text), typeof(CurrencyLabel)).GetComponent<CurrencyLabel>();
		gems.text = gems.GetComponent<Text>();
		gems.gems = true;

		EnergyLabel energy = Make("EnergyLabel", topBar, typeof(Text), typeof(EnergyLabel)).GetComponent<EnergyLabel>();
		energy.text = energy.GetComponent<Text>();
		energy.food = true;

		EnergyTimeLabel energyTime = Make("EnergyTimeLabel", topBar, typeof(Text), typeof(EnergyTimeLabel)).GetComponent<EnergyTimeLabel>();
		energyTime.text = energyTime.GetComponent<Text>();
		energyTime.food = true;

		NextGameDayHoursTimeLabel shopRefresh = Make("ShopRefreshTimeLabel", topBar, typeof(Text), typeof(NextGameDayHoursTimeLabel)).GetComponent<NextGameDayHoursTimeLabel>();
		shopRefresh.text = shopRefresh.GetComponent<Text>();
		shopRefresh.shopRefresh = true;
	}

	static CodeRedeemerPanel BuildCodeRedeemerPanel(GameObject canvas)
	{
		CodeRedeemerPanel panel = Make<CodeRedeemerPanel>("CodeRedeemerPanel", canvas);

		// The title, input, redeem button, result and close button are all children of this panel
		// object, so they follow its active state.
		panel.panel = Hidden(Make("Panel", panel.gameObject, typeof(Image)));
		Label("Title", panel.panel, "Redeem a code");

		panel.codeInput = Make("CodeInput", panel.panel, typeof(Image), typeof(InputField)).GetComponent<InputField>();
		// Every edit of the input calls RefreshRedeemer, and the redeem button starts
		// non-interactable.
		panel.codeInput.onValueChanged.AddListener(panel.RefreshRedeemer);

		panel.redeemButton = TapButton("RedeemButton", panel.panel, "Redeem", panel.RedeemTapped);
		panel.redeemButton.interactable = false;

		panel.redeeemResultText = Label("Result", panel.panel);
		// The result text's object is kept as well as redeeemResultGO.
		panel.redeeemResultGO = Hidden(panel.redeeemResultText.gameObject);

		TapButton("CloseButton", panel.panel, "Close", panel.Hide, true);

		// Code rewards go to mmManager.CodeRewarded, which is why mmManager must exist before this
		// runs.
		panel.OnCodeReward.AddListener(mmManager.CodeRewarded);
		return panel;
	}

	// A settings panel with two tabs: the social links and the code redeemer.
	static void BuildSettings(GameObject canvas, CodeRedeemerPanel codeRedeemerPanel)
	{
		TabsManager tabs = Make<TabsManager>("Settings", canvas);

		// ShowTab indexes follow the tabs array set at the end: 0 for the social tab, 1 for the
		// code tab.
		TapButton("SocialTabButton", tabs.gameObject, "Social", () => tabs.ShowTab(0));
		TapButton("CodeTabButton", tabs.gameObject, "Code", () => tabs.ShowTab(1));

		Tab socialTab = Make<Tab>("SocialTab", tabs.gameObject);
		SocialLink("TwitterButton", socialTab.gameObject, "Twitter").twitter = true;
		SocialLink("FacebookButton", socialTab.gameObject, "Facebook").facebook = true;
		SocialLink("WebButton", socialTab.gameObject, "Web").web = true;
		SocialLink("MoreGamesButton", socialTab.gameObject, "More games").moreGames = true;
		SocialLink("RedditButton", socialTab.gameObject, "Reddit").reddit = true;
		SocialLink("PatreonButton", socialTab.gameObject, "Patreon").patreon = true;

		Tab codeTab = Make<Tab>("CodeTab", tabs.gameObject);
		// The code tab holds only a button that opens the redeemer panel built earlier.
		TapButton("RedeemCodeButton", codeTab.gameObject, "Redeem a code", codeRedeemerPanel.Show);

		foreach (Tab tab in new[] { socialTab, codeTab })
		{
			// page is declared inside the loop, so each pair of listeners captures its own tab's
			// object: bringing a tab forward activates its page, and sending it backward
			// deactivates it.
			GameObject page = tab.gameObject;
			tab.OnBroughtForward.AddListener(() => page.SetActive(true));
			tab.OnSentBackward.AddListener(() => page.SetActive(false));
		}
		// Assigned last, after the listeners are on both tabs.
		tabs.tabs = new[] { socialTab, codeTab };
	}

	// A button with a SocialButton that follows one link (the caller picks which).
	static SocialButton SocialLink(string name, GameObject parent, string caption)
	{
		// The button is made without an action of its own; its click goes to the SocialButton's
		// Tapped.
		Button button = TapButton(name, parent, caption, null);
		SocialButton social = button.gameObject.AddComponent<SocialButton>();
		// twitter is cleared here, and each caller then sets the one flag for its link on the
		// returned component.
		social.twitter = false;
		button.onClick.AddListener(social.Tapped);
		return social;
	}

	// The panel that shows the social server's new game or message.
	static void BuildSocialPanel(GameObject canvas)
	{
		SocialPanel panel = Make<SocialPanel>("SocialPanel", canvas);

		// Two views sit under one component, the new game view and the message view, each with its
		// own link button, reward badge and price text.
		panel.gamePanel = Hidden(Make("GamePanel", panel.gameObject, typeof(Image)));
		panel.gameIcon = Make<Image>("Icon", panel.gamePanel);
		panel.gameName = Label("Name", panel.gamePanel);
		panel.gameDescription = Label("Description", panel.gamePanel);
		Button gameLink = TapButton("LinkButton", panel.gamePanel, null, panel.NewGameLinkTapped);
		panel.gameLinkButtonText = Label("Text", gameLink.gameObject);
		panel.gameLinkRewardGO = Make("Reward", gameLink.gameObject, typeof(Image));
		panel.gameLinkRewardText = Label("Price", panel.gameLinkRewardGO);
		TapButton("CancelButton", panel.gamePanel, "Later", panel.NewGameCancelTapped, true);

		panel.messagePanel = Hidden(Make("MessagePanel", panel.gameObject, typeof(Image)));
		panel.messageSubject = Label("Subject", panel.messagePanel);
		panel.messageBody = Label("Body", panel.messagePanel);
		Button messageLink = TapButton("LinkButton", panel.messagePanel, null, panel.MessageLinkTapped);
		panel.messageLinkButton = messageLink.gameObject;
		panel.messageLinkButtonText = Label("Text", messageLink.gameObject);
		panel.messageLinkButtonReward = Make("Reward", messageLink.gameObject, typeof(Image));
		panel.messageLinkButtonRewardPrice = Label("Price", panel.messageLinkButtonReward);
		// The message view has three buttons: the link, got it (with its own reward badge and
		// price) and later.
		Button gotIt = TapButton("GotItButton", panel.messagePanel, "Got it", panel.MessageGotItTapped);
		panel.messageGotItButton = gotIt.gameObject;
		panel.messageGotItButtonReward = Make("Reward", gotIt.gameObject, typeof(Image));
		panel.messageGotItButtonRewardPrice = Label("Price", panel.messageGotItButtonReward);
		panel.messageCancelButton = TapButton("CancelButton", panel.messagePanel, "Later", panel.MessageCancelTapped, true).gameObject;

		// Social rewards go to mmManager.SocialRewarded, the same manager that takes code rewards.
		panel.OnReward.AddListener(mmManager.SocialRewarded);
	}
}
