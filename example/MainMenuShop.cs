// The main menu's and shop's part of the "MainMenu" scene: the player's collections on the Player,
// the chest factory, the in-app merchant (over the store stand-in, which refuses every purchase),
// the audio manager, the screens carousel (cards, shop) with its tabs and swipe, the shop and its
// over panels, the immortal UI with the encounter card description and a preview per quest's
// final encounter, the tutorials, and the particle pools the shop spawns from. Every button the
// player taps plays the tap sound through ButtonTapped (blank placeholder art, silent audio).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using BrivaVia;
using DG.Tweening;
using UnityStandIn;
using static Scenes;

public static partial class MainMenuScene
{
	// The pools the shop takes its particles from: chest booster bought, gems bought, gold bought.
	const int ChestBoosterParticlePool = 8149, GemsParticlePool = 7522, GoldParticlePool = 2123;

	/// <summary>
	/// Every price colour pair in the shop and its panels is set from these two values: the card
	/// slots, the buy-card panel, the gold panel and the chest panel. Changing one here recolours
	/// all of them.
	/// </summary>
	static readonly Color EnoughColor = Color.white, NotEnoughColor = Color.red;

	// Prefabs are assets: made once, kept across scene loads (made again after a Host.Reset).
	static GameObject[] shopParticlePrefabs;

	/// <summary>
	/// The order of steps matters. The particle prefabs must exist before their pools are
	/// requested. The over panels must come before the shop screen, because both chest buttons take
	/// the chest panel that BuildOverPanels hands out. The immortal UI and over panels come before
	/// the screens, and the tutorial comes before the carousel's first selection.
	/// </summary>
	static partial void BuildShopPart(GameObject canvas)
	{
		// This can run on every build of the scene, because the method returns early once the
		// Player already has its cards.
		AddPlayerCollections();

		// These fill shopParticlePrefabs in the order chest booster, gems, gold, which is the
		// order that indexes 0 to 2 below rely on.
		MakeShopParticlePrefabs();
		// Each pool id here is the same one MakeShopParticlePrefabs sets as TargetPoolID on the
		// matching prefab, so a prefab and its pool share an id.
		FastPoolManager.GetPool(ChestBoosterParticlePool, shopParticlePrefabs[0], true);
		FastPoolManager.GetPool(GemsParticlePool, shopParticlePrefabs[1], true);
		FastPoolManager.GetPool(GoldParticlePool, shopParticlePrefabs[2], true);

		// This is made at a scene root (parent null). Its two audio sources are children, so the
		// normal and light tap sounds each have their own source.
		AudioManager audioManager = Make<AudioManager>("AudioManager", null);
		audioManager.buttonTapped = Make<AudioSource>("ButtonTapped", audioManager.gameObject);
		audioManager.buttonTappedLight = Make<AudioSource>("ButtonTappedLight", audioManager.gameObject);

		// The chest factory gets its chest sizes and questicities straight from ShopData.
		ChestFactory chestFactory = Make<ChestFactory>("ChestFactory", null);
		chestFactory.chestSizes = ShopData.ChestSizes;
		chestFactory.questicityManager = ShopData.Questicities;

		// Only the object and its component are made here, with no fields set.
		Make<InAppMerchant>("InAppMerchant", null);

		// Before the carousel, so that it hears the carousel's first selection.
		GameObject tutorial = Make("Tutorial", null, typeof(TutorialManager), typeof(TutorialSceneManager), typeof(TutorialSceneManagerMM));
		// The first quest's final encounter stands for the Gnorl: the tutorial starts once it is known.
		tutorial.GetComponent<TutorialSceneManagerMM>().gnorlCard = GameData.Quests[0].finalEncounterCard;

		// The chest panel is not stored on the over panels. It only comes out through this
		// parameter and is handed to the two shop chests.
		ShopChestPanel chestPanel;
		BuildOverPanels(out chestPanel);
		BuildImmortalUI(canvas);

		// The swipe gesture and its controller sit on the same object as the container they drive.
		// The next lines link them, because nothing else connects them.
		ItemContainer screens = Make("Screens", canvas, typeof(RectTransform), typeof(ItemContainer), typeof(SwipeGesture), typeof(ItemContainerSwipeController)).GetComponent<ItemContainer>();
		ItemContainerSwipeController swipe = screens.GetComponent<ItemContainerSwipeController>();
		swipe.container = screens;
		swipe.swipeGesture = screens.GetComponent<SwipeGesture>();

		// The card screen keeps its default local position at the origin and takes container index
		// 0.
		CardScreen cardScreen = Make("CardScreen", screens.gameObject, typeof(RectTransform), typeof(CardScreen)).GetComponent<CardScreen>();
		cardScreen.container = screens;
		cardScreen.containerIndex = 0;
		Label("Title", cardScreen.gameObject, "Cards");

		// The chest panel from BuildOverPanels is passed on to both chest buttons inside the shop
		// screen.
		ShopScreen shopScreen = BuildShopScreen(screens.gameObject, chestPanel);
		shopScreen.container = screens;
		shopScreen.containerIndex = 1;
		// This places the shop screen 1080 units to the right of the card screen, one step along
		// the carousel.
		shopScreen.transform.localPosition = new Vector3(1080f, 0f, 0f);

		// The order of items must match the containerIndex values: the cards at 0 are added first
		// and the shop at 1 second.
		screens.items.Add(cardScreen.transform);
		screens.items.Add(shopScreen.transform);
		// The carousel starts on the cards; its first selection turns the matching tab on.
		screens.currectlySelectedIndex = 0;

		// The ToggleGroup keeps at most one tab on at a time. Each tab links to the same carousel
		// at its own index.
		GameObject tabs = Make("Tabs", canvas, typeof(ToggleGroup));
		Tab("CardsTab", tabs, "Cards", screens, 0);
		// The shop tab gets the noteworthy marker: an "!" label made hidden and handed to
		// ShopNoteworthy as its indicator.
		TabButton shopTab = Tab("ShopTab", tabs, "Shop", screens, 1);
		ShopNoteworthy noteworthy = shopTab.gameObject.AddComponent<ShopNoteworthy>();
		noteworthy.noteworthyIndicationGO = Hidden(Label("Noteworthy", shopTab.gameObject, "!").gameObject);

		// The main menu manager is handed references to both screens, so it reaches them without
		// searching the scene.
		mmManager.shopScreen = shopScreen;
		mmManager.cardScreen = cardScreen;

		GameObject encounterCards = Make("EncounterCards", canvas);
		mmManager.quests = GameData.Quests;
		// There is one preview per quest, at the quest's own index. Each is named from its quest
		// number, so quest number 3 gives "Quest3FinalCard".
		mmManager.finalEncounterCardPreviews = new EncounterCardPreview[GameData.Quests.Length];
		for (int i = 0; i < GameData.Quests.Length; i++)
			mmManager.finalEncounterCardPreviews[i] = EncounterCardPreview("Quest" + GameData.Quests[i].questNumber + "FinalCard", encounterCards);
	}

	// The player's cards, profile and stats, on the Player that the battle part keeps (once).
	static void AddPlayerCollections()
	{
		Player player = Object.FindObjectOfType<Player>();
		// A non-null cards field means this already ran for this Player, so a second scene load
		// doesn't add a second set of collections.
		if (player.cards != null)
			return;
		player.cards = Make<Cards>("Cards", player.gameObject);
		player.cards.gainCardsManager = ShopData.GainCardsManager;
		player.profile = Make<Profile>("Profile", player.gameObject);
		player.stats = Make<PlayerStats>("Stats", player.gameObject);
	}

	static void MakeShopParticlePrefabs()
	{
		// The check looks at the first element as well as the array, so an array whose prefabs are
		// gone is built again.
		if (shopParticlePrefabs != null && shopParticlePrefabs[0] != null)
			return;
		// These are parallel arrays: index 0 pairs "ChestBoosterBought" with
		// ChestBoosterParticlePool, 1 pairs gems and 2 pairs gold, matching the prefab indexes
		// used in BuildShopPart.
		string[] names = { "ChestBoosterBought", "GemsBought", "GoldBought" };
		int[] pools = { ChestBoosterParticlePool, GemsParticlePool, GoldParticlePool };
		shopParticlePrefabs = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Each effect object starts at a scene root with a particle system, a pool despawner
			// and an auto-destruct component, then is turned into a prefab below.
			GameObject ps = Make(names[i] + "Particles", null, typeof(ParticleSystem), typeof(FPUniversalDespawner), typeof(CFX_AutoDestructShuriken));
			ParticleSystem.MainModule main = ps.GetComponent<ParticleSystem>().main;
			// Each effect plays once for one second without looping.
			main.duration = 1f;
			main.loop = false;
			// The despawner is pointed at the same pool id that BuildShopPart registers this
			// prefab under.
			ps.GetComponent<FPUniversalDespawner>().TargetPoolID = pools[i];
			ps.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
			shopParticlePrefabs[i] = Host.MakePrefab(ps);
		}
	}

	// A button that plays the tap sound (the light one when light) before it does its job.
	static Button TapButton(string name, GameObject parent, string caption, UnityAction onClick, bool light = false)
	{
		// The caption goes to MakeButton, but no listener is passed there, so the tap sound can be
		// added as the first listener.
		Button button = MakeButton(name, parent, caption, null);
		ButtonTapped tapped = button.gameObject.AddComponent<ButtonTapped>();
		// UnityEvent listeners run in the order they were added, so the sound plays before
		// onClick. The cast gives both branches of the conditional the same delegate type.
		button.onClick.AddListener(light ? (UnityAction)tapped.TappedLight : tapped.Tapped);
		// A null onClick is allowed. Callers that need a component made on the button itself pass
		// null and add its handler afterwards, which still comes after the sound.
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	static TabButton Tab(string name, GameObject tabs, string caption, ItemContainer screens, int index)
	{
		// Each tab is a Toggle with its Image, its TabButton and one DOTweenAnimation, all on the
		// same object.
		Toggle toggle = Make(name, tabs, typeof(Image), typeof(Toggle), typeof(TabButton), typeof(DOTweenAnimation)).GetComponent<Toggle>();
		Label("Text", toggle.gameObject, caption);
		toggle.group = tabs.GetComponent<ToggleGroup>();
		TabButton tab = toggle.GetComponent<TabButton>();
		tab.container = screens;
		tab.containerIndex = index;
		tab.toggle = toggle;
		tab.animations = new[] { toggle.GetComponent<DOTweenAnimation>() };
		// TabButton.ValueChanged hears every change of the toggle, both on and off.
		toggle.onValueChanged.AddListener(tab.ValueChanged);
		return tab;
	}

	#region Shop screen

	static ShopScreen BuildShopScreen(GameObject screens, ShopChestPanel chestPanel)
	{
		ShopScreen shop = Make("ShopScreen", screens, typeof(RectTransform), typeof(ShopScreen)).GetComponent<ShopScreen>();
		GameObject go = shop.gameObject;

		// The refresh countdown starts hidden. Its time label reads the hours until the next game
		// day and is marked as the shop refresh timer.
		shop.refreshTimeGO = Hidden(Make("RefreshTime", go));
		Label("Label", shop.refreshTimeGO, "New cards in");
		NextGameDayHoursTimeLabel refreshTime = Make("Time", shop.refreshTimeGO, typeof(Text), typeof(NextGameDayHoursTimeLabel)).GetComponent<NextGameDayHoursTimeLabel>();
		refreshTime.text = refreshTime.GetComponent<Text>();
		refreshTime.shopRefresh = true;

		shop.shopStarterPack = BuildStarterPack(go);
		shop.shopCardManager = BuildCardManager(go);
		shop.shopChestBooster = BuildChestBooster(go);
		// The two chests differ in size definition and gem price: 30 gems for Nefrit and 120 for
		// Crystal. Both open the same chest panel.
		shop.shopChestNefrit = BuildChest("ChestNefrit", go, ShopData.NefritChest, 30, chestPanel);
		shop.shopChestCrystal = BuildChest("ChestCrystal", go, ShopData.CrystalChest, 120, chestPanel);
		shop.shopGemsManager = BuildGemsManager(go);

		GameObject gold = Make("Gold", go);
		// Gold per gem rises with the pack: 1000 for 10 is 100 a gem, 12000 for 100 is 120, and
		// 150000 for 1000 is 150.
		GoldButton("GoldButton1", gold, 1000, 10);
		GoldButton("GoldButton2", gold, 12000, 100);
		GoldButton("GoldButton3", gold, 150000, 1000);
		return shop;
	}

	static ShopCardManager BuildCardManager(GameObject shop)
	{
		// The AudioSource on the manager's own object is its currency sound.
		ShopCardManager manager = Make("Cards", shop, typeof(AudioSource), typeof(ShopCardManager)).GetComponent<ShopCardManager>();
		manager.currencyAudio = manager.GetComponent<AudioSource>();
		manager.slot1 = CardSlot("Slot1", manager.gameObject);
		manager.slot2 = CardSlot("Slot2", manager.gameObject);
		manager.slot3 = CardSlot("Slot3", manager.gameObject);
		return manager;
	}

	static ShopCardSlot CardSlot(string name, GameObject parent)
	{
		ShopCardSlot slot = Make(name, parent, typeof(ShopCardSlot)).GetComponent<ShopCardSlot>();
		// The slot's button plays the tap sound and then calls SlotTapped. The image, name,
		// progress and price are its children.
		slot.slotButton = TapButton("Button", slot.gameObject, null, slot.SlotTapped);
		slot.cardImage = Make<Image>("Image", slot.slotButton.gameObject);
		slot.cardName = Label("Name", slot.slotButton.gameObject);
		slot.progressBar = Make<EnergyBar>("Progress", slot.slotButton.gameObject);
		slot.progressText = Label("Text", slot.progressBar.gameObject);
		slot.priceText = Label("Price", slot.slotButton.gameObject);
		slot.enoughGoldPriceColor = EnoughColor;
		slot.notEnoughGoldPriceColor = NotEnoughColor;
		// The "Sold out" label is a child of the slot, not of its button. It starts hidden.
		slot.soldOutGO = Hidden(Label("SoldOut", slot.gameObject, "Sold out").gameObject);
		return slot;
	}

	// An ExpandableItem, folded until the game expands it.
	static ExpandableItem Expandable(string name, GameObject parent, params System.Type[] components)
	{
		// The extra component types are added after ExpandableItem, on the same object.
		GameObject go = Make(name, parent, typeof(RectTransform), typeof(ExpandableItem));
		foreach (System.Type component in components)
			go.AddComponent(component);
		ExpandableItem item = go.GetComponent<ExpandableItem>();
		// Callers put their titles and buttons into content, so these stay hidden until the
		// content is shown.
		item.content = Hidden(Make("Content", go));
		return item;
	}

	static ShopChestBooster BuildChestBooster(GameObject shop)
	{
		// The booster has only one sound, so the AudioSource on its own object serves as buyAudio.
		ExpandableItem item = Expandable("ChestBooster", shop, typeof(AudioSource), typeof(ShopChestBooster));
		ShopChestBooster booster = item.GetComponent<ShopChestBooster>();
		booster.exItem = item;
		booster.buyAudio = booster.GetComponent<AudioSource>();
		Label("Title", item.content, "Chest Booster: 50% more cards in every chest");
		booster.buyButton = TapButton("BuyButton", item.content, "Buy", booster.Tapped);
		return booster;
	}

	static ShopStarterPack BuildStarterPack(GameObject shop)
	{
		ExpandableItem item = Expandable("StarterPack", shop, typeof(ShopStarterPack));
		ShopStarterPack pack = item.GetComponent<ShopStarterPack>();
		pack.exItem = item;
		// Two separate children are made because two sounds are needed, and GetComponent on one
		// object would give back only one AudioSource.
		pack.currencyAudio = Make<AudioSource>("CurrencyAudio", item.gameObject);
		pack.buyAudio = Make<AudioSource>("BuyAudio", item.gameObject);
		Label("Title", item.content, "Starter Pack: gold, gems and a Magic Chest");
		pack.timeLabel = Label("Time", item.content);
		pack.goldLabel = Label("Gold", item.content);
		pack.gemsLabel = Label("Gems", item.content);
		// The starter pack's buy button is not stored on the pack. Only its listener links it.
		TapButton("BuyButton", item.content, "Buy", pack.BuyStarterTapped);
		return pack;
	}

	static ShopChest BuildChest(string name, GameObject shop, ChestSizeDefinition size, int gemsPrice, ShopChestPanel panel)
	{
		ShopChest chest = Make(name, shop, typeof(ShopChest)).GetComponent<ShopChest>();
		chest.shopChestPanel = panel;
		chest.chestSizeDefinition = size;
		chest.gemsPrice = gemsPrice;
		Button button = TapButton("Button", chest.gameObject, null, chest.Tapped);
		chest.chestNameText = Label("Name", button.gameObject);
		chest.chestImage = Make<Image>("Image", button.gameObject);
		chest.questText = Label("Quest", button.gameObject);
		chest.chestPriceText = Label("Price", button.gameObject);
		chest.saleGO = Hidden(Make("Sale", button.gameObject));
		chest.salePriceText = Label("Price", chest.saleGO);
		return chest;
	}

	static ShopGemsManager BuildGemsManager(GameObject shop)
	{
		ShopGemsManager gems = Make<ShopGemsManager>("Gems", shop);
		// gemsToGrant and prices are parallel: entry i grants gemsToGrant[i] at prices[i], so
		// index 0 is 500 gems at 4.99. The button count below follows gemsToGrant.Length, so
		// prices needs at least that many entries.
		gems.gemsToGrant = new[] { 500, 1200, 2500, 2500, 6500, 14000 };
		gems.prices = new[] { 4.99f, 9.99f, 24.99f, 19.99f, 49.99f, 99.99f };
		gems.currencyAudio = Make<AudioSource>("CurrencyAudio", gems.gameObject);
		gems.buyAudio = Make<AudioSource>("BuyAudio", gems.gameObject);
		gems.shopNotInitialized = Hidden(Label("NotInitialized", gems.gameObject, "The store is not ready").gameObject);
		// There is one button per entry of gemsToGrant, which gives six here.
		gems.shopGemsButtons = new ShopGemsButton[gems.gemsToGrant.Length];
		for (int i = 0; i < gems.shopGemsButtons.Length; i++)
		{
			// The handler is added after ShopGemsButton exists on the button. Because it is added
			// after TapButton's sound listener, the sound still plays first.
			Button button = TapButton("GemsButton" + (i + 1), gems.gameObject, null, null);
			ShopGemsButton gemsButton = button.gameObject.AddComponent<ShopGemsButton>();
			button.onClick.AddListener(gemsButton.Tapped);
			gemsButton.gemsAmountText = Label("Gems", button.gameObject);
			gemsButton.priceText = Label("Price", button.gameObject);
			gemsButton.saleGO = Hidden(Make("Sale", button.gameObject));
			gemsButton.extraSaleGemsText = Label("ExtraGems", gemsButton.saleGO);
			gems.shopGemsButtons[i] = gemsButton;
		}
		return gems;
	}

	static void GoldButton(string name, GameObject parent, int goldToGrant, int gemsPrice)
	{
		// The same pattern as the gems buttons: tap sound first, then ShopGoldButton.Tapped, with
		// the amounts stored on the component.
		Button button = TapButton(name, parent, null, null);
		ShopGoldButton gold = button.gameObject.AddComponent<ShopGoldButton>();
		button.onClick.AddListener(gold.Tapped);
		gold.goldToGrant = goldToGrant;
		gold.gemsPrice = gemsPrice;
		gold.goldText = Label("Gold", button.gameObject);
		gold.gemsText = Label("Gems", button.gameObject);
	}

	#endregion

	#region Over panels

	static OverPanels BuildOverPanels(out ShopChestPanel chestPanel)
	{
		// The over panels live at a scene root, outside the canvas, together with their own two
		// cameras.
		OverPanels overPanels = Make<OverPanels>("OverPanels", null);
		GameObject go = overPanels.gameObject;
		overPanels.menuCamera = Make<Camera>("MenuCamera", go);
		// The over-panel camera starts inactive, while the menu camera does not.
		overPanels.overPanelCamera = Hidden(Make("OverPanelCamera", go, typeof(Camera)));
		overPanels.shopBuyCardPanel = BuildBuyCardPanel(go);
		overPanels.shopGoldPanel = BuildGoldPanel(go);
		// The chest panel goes out to the caller instead of onto overPanels, unlike the other
		// three panels.
		chestPanel = BuildChestPanel(go);
		overPanels.chestRewardScreen = BuildChestRewardScreen(go);
		return overPanels;
	}

	static ShopBuyCardPanel BuildBuyCardPanel(GameObject overPanels)
	{
		ShopBuyCardPanel panel = Make<ShopBuyCardPanel>("ShopBuyCardPanel", overPanels);
		// Everything in the panel is a child of this hidden object, so the whole panel shows and
		// hides together.
		panel.panel = Hidden(Make("Panel", panel.gameObject, typeof(Image)));
		panel.cardImage = Make<Image>("Image", panel.panel);
		panel.cardName = Label("Name", panel.panel);
		panel.cardsLeftText = Label("CardsLeft", panel.panel);
		panel.buy1Button = TapButton("Buy1Button", panel.panel, "Buy 1", panel.Buy1Tapped);
		panel.buy1PriceText = Label("Price", panel.buy1Button.gameObject);
		// "Buy all" has no caption. Its amount and price labels stand in for it.
		panel.buyAllButton = TapButton("BuyAllButton", panel.panel, null, panel.BuyAllTapped);
		panel.buyAllAmountText = Label("Amount", panel.buyAllButton.gameObject);
		panel.buyAllPriceText = Label("Price", panel.buyAllButton.gameObject);
		panel.enoughGoldColor = EnoughColor;
		panel.notEnoughGoldColor = NotEnoughColor;
		// Close buttons use the light tap sound and call the panel's Hide. The same holds in each
		// panel below.
		TapButton("CloseButton", panel.panel, "Close", panel.Hide, true);
		return panel;
	}

	static ShopGoldPanel BuildGoldPanel(GameObject overPanels)
	{
		ShopGoldPanel panel = Make<ShopGoldPanel>("ShopGoldPanel", overPanels);
		panel.panel = Hidden(Make("Panel", panel.gameObject, typeof(Image)));
		panel.reallyText = Label("Really", panel.panel);
		panel.goldText = Label("Gold", panel.panel);
		panel.buyButton = TapButton("BuyButton", panel.panel, null, panel.BuyTapped);
		panel.gemsPriceText = Label("Price", panel.buyButton.gameObject);
		panel.enoughGemsColor = EnoughColor;
		panel.notEnoughGemsColor = NotEnoughColor;
		panel.currencyAudio = Make<AudioSource>("CurrencyAudio", panel.gameObject);
		panel.buyAudio = Make<AudioSource>("BuyAudio", panel.gameObject);
		TapButton("CloseButton", panel.panel, "Close", panel.Hide, true);
		return panel;
	}

	static ShopChestPanel BuildChestPanel(GameObject overPanels)
	{
		ShopChestPanel panel = Make<ShopChestPanel>("ShopChestPanel", overPanels);
		panel.panel = Hidden(Make("Panel", panel.gameObject, typeof(Image)));
		panel.questText = Label("Quest", panel.panel);
		panel.chestName = Label("Name", panel.panel);
		panel.chestImage = Make<Image>("Image", panel.panel);
		panel.cardsInChestText = Label("Cards", panel.panel);
		panel.goldInChestText = Label("Gold", panel.panel);
		panel.gemsInChestText = Label("Gems", panel.panel);
		panel.openNowButton = TapButton("OpenNowButton", panel.panel, "Open now", panel.OpenNowTapped);
		panel.priceText = Label("Price", panel.openNowButton.gameObject);
		panel.priceEnoughColor = EnoughColor;
		panel.priceNotEnoughColor = NotEnoughColor;
		panel.currencyAudio = Make<AudioSource>("CurrencyAudio", panel.gameObject);
		panel.buyAudio = Make<AudioSource>("BuyAudio", panel.gameObject);
		TapButton("CloseButton", panel.panel, "Close", panel.Hide, true);
		return panel;
	}

	static ChestRewardScreen BuildChestRewardScreen(GameObject overPanels)
	{
		ChestRewardScreen screen = Make<ChestRewardScreen>("ChestRewardScreen", overPanels);
		screen.panel = Hidden(Make("Panel", screen.gameObject, typeof(Image)));
		screen.chestNameText = Label("Name", screen.panel);
		screen.chestImage = Make<Image>("Image", screen.panel);
		screen.goldText = Label("Gold", screen.panel);
		screen.gemsText = Label("Gems", screen.panel);
		screen.cardsText = Label("Cards", screen.panel);
		TapButton("OkButton", screen.panel, "OK", screen.Hide, true);
		return screen;
	}

	#endregion

	#region Immortal UI

	static void BuildImmortalUI(GameObject canvas)
	{
		// The immortal UI sits under the canvas. Its card description panel starts hidden like the
		// over panels.
		ImmortalUI immortalUI = Make<ImmortalUI>("ImmortalUI", canvas);
		EncounterCardDescription description = Make<EncounterCardDescription>("EncounterCardDescription", immortalUI.gameObject);
		description.panel = Hidden(Make("Panel", description.gameObject, typeof(Image)));
		description.cardImage = Make<Image>("Image", description.panel);
		description.cardNameText = Label("Name", description.panel);
		description.descriptionText = Label("Description", description.panel);
		TapButton("CloseButton", description.panel, "Close", description.Hide, true);
		immortalUI.encounterCardDescription = description;
	}

	static EncounterCardPreview EncounterCardPreview(string name, GameObject parent)
	{
		// The button is made first, so its tap sound is added before the preview's CardTapped.
		Button button = TapButton(name, parent, null, null);
		EncounterCardPreview preview = button.gameObject.AddComponent<EncounterCardPreview>();
		button.onClick.AddListener(preview.CardTapped);
		preview.cardImage = Make<Image>("Image", button.gameObject);
		preview.cardNameText = Label("Name", button.gameObject);
		// Only the question mark is stored, as a GameObject, and it starts visible.
		preview.questionMark = Label("QuestionMark", button.gameObject, "?").gameObject;
		return preview;
	}

	#endregion
}
