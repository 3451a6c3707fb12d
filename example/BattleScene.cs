// The "Battle" scene, built in code as the game's scene holds it: the Lantelin object, the Player
// (when none is kept from an earlier scene), the ApplicationKiller as in MainMenu, BattleManager and
// the managers it points at, the enemy deck with its eight card holders, the card factory with its
// battle-enemy prefab, the gain cards in hand, mana, projectiles, pooled particles and labels, the
// enemy description over panel, and the avatar's UI (blank placeholder art, silent clips).
using Apex.AI;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using static Scenes;

public static partial class Scenes
{
	/// <summary>
	/// Registers the battle scene's builder under "Battle" and maps the two AI name ids to the
	/// Execute methods of the enemy scanner and the enemy decision AI.
	/// </summary>
	static partial void RegisterMore()
	{
		Host.RegisterScene("Battle", BattleScene.Build);
		// The editor's AI assets: the game's enemy AIs under their ids.
		AIManager.Register(AINameMap.EnemyScanner, EnemyScannerAI.Execute);
		AIManager.Register(AINameMap.EnemyAI, EnemyDecisionAI.Execute);
	}
}

public static class BattleScene
{
	// How long the battle enemy's "Death" state plays before it calls OnDeathAnimEnd.
	const float DeathAnimLength = 0.5f;

	// Prefabs are assets: made once, kept across scene loads (made again after a Host.Reset).
	static BattleEnemy enemyPrefab;
	static EnemyInfo enemyInfoPrefab;
	static CritMiniLabel critMiniLabelPrefab;
	static InfoMiniLabel infoMiniLabelPrefab;
	/// <summary>
	/// Eight entries in the order of the names array in MakePrefabs; Build reads them by index 0 to
	/// 7, so that array, this one and the assignments in Build must stay in the same order.
	/// </summary>
	static GameObject[] particlePrefabs;

	/// <summary>
	/// Builds in an order the wiring depends on: the prefabs before the pools that take them, the
	/// camera before the shaker that holds its transform, and the over panels before the Enemies
	/// button that binds to their description's Show.
	/// </summary>
	public static void Build()
	{
		// The battle scene makes its own Lantelin object through the main menu's builder, so it
		// holds the same managers with the same settings.
		MainMenuScene.BuildLantelinObject();
		// A Player is made only when none survives from an earlier scene, so loading Battle a
		// second time does not add a second one.
		MakePlayerIfNone();
		// Must run before the pool setup below, which reads critMiniLabelPrefab and
		// infoMiniLabelPrefab; on later loads it returns at once and the prefabs from the first
		// load are reused.
		MakePrefabs();
		Make("ApplicationKiller", null, typeof(GUIText), typeof(ApplicationKiller));

		// The pools the mini labels take from by id.
		FastPoolManager.GetPool(CritMiniLabel.poolID, critMiniLabelPrefab.gameObject, true);
		FastPoolManager.GetPool(InfoMiniLabel.poolID, infoMiniLabelPrefab.gameObject, true);

		Camera playgroundCamera = Make<Camera>("Main Camera", null);
		CameraShaker cameraShaker = Make<CameraShaker>("CameraShaker", null);
		// The shaker moves this camera's transform, and it is the same camera the over panels
		// receive as playgroundCamera.
		cameraShaker.cameraTransform = playgroundCamera.transform;

		BattleManager battleManager = Make<BattleManager>("BattleManager", null);
		battleManager.cameraShaker = cameraShaker;

		CardFactory cardFactory = Make<CardFactory>("CardFactory", null);
		// CardFactory gets the battle enemy prefab built once in MakeEnemyPrefab.
		cardFactory.battleEnemyPrefab = enemyPrefab;

		battleManager.dealer = Make<GainCardDealer>("GainCardDealer", null);
		battleManager.manaManager = Make<ManaManager>("ManaManager", null);

		battleManager.projectileManager = Make<ProjectileManager>("ProjectileManager", null);
		// The player position is an empty child placed at local (0, -4, 0), four units below the
		// back row of enemy holders (y 2) and four below the front row's y 0 plus zero, that is
		// below both rows.
		battleManager.projectileManager.playerPosition = Make("PlayerPosition", battleManager.projectileManager.gameObject).transform;
		battleManager.projectileManager.playerPosition.localPosition = new Vector3(0f, -4f, 0f);

		BattleParticleManager particles = Make<BattleParticleManager>("BattleParticleManager", null);
		// Index i here matches names[i] in MakePrefabs, from 0 for the melee projectile to 7 for
		// the minion, and each prefab is paired with the two clips named after the same effect.
		particles.meleeProjectileParticlePrefab = particlePrefabs[0];
		particles.meleeProjectilesAudioClips = Clips("MeleeProjectile");
		particles.meleeHitParticlePrefab = particlePrefabs[1];
		particles.meleeHitAudioClips = Clips("MeleeHit");
		particles.healParticlePrefab = particlePrefabs[2];
		particles.healAudioClips = Clips("Heal");
		particles.bloodlustParticlePrefab = particlePrefabs[3];
		particles.bloodlustAudioClips = Clips("Bloodlust");
		particles.fireballProjectileParticlePrefab = particlePrefabs[4];
		particles.fireballProjectilesAudioClips = Clips("FireballProjectile");
		particles.fireballHitParticlePrefab = particlePrefabs[5];
		particles.fireballHitAudioClips = Clips("FireballHit");
		particles.spawnMinionsSpawnerParticlePrefab = particlePrefabs[6];
		particles.spawnMinionsSpawnerAudioClips = Clips("SpawnMinionsSpawner");
		particles.spawnMinionsMinionParticlePrefab = particlePrefabs[7];
		particles.spawnMinionsMinionAudioClips = Clips("SpawnMinionsMinion");
		battleManager.particleManager = particles;

		GameObject canvas = Make("Canvas", null);
		battleManager.enemyDeck = BuildEnemyDeck(canvas);
		BuildCards(canvas);
		BuildMana(canvas);
		BuildAvatar(canvas);

		// The Image, Button and controller share one object; the click calls ChangeSpeedTapped and
		// the Text child is handed over as speedText.
		BattleSpeedController speed = Make("BattleSpeedController", canvas, typeof(Image), typeof(Button), typeof(BattleSpeedController)).GetComponent<BattleSpeedController>();
		speed.speedText = Label("Text", speed.gameObject);
		speed.GetComponent<Button>().onClick.AddListener(speed.ChangeSpeedTapped);

		battleManager.overPanels = BuildOverPanels(playgroundCamera);
		// The method group binds Show on the description object that exists now, so this line must
		// stay after the overPanels assignment above or it throws on a null overPanels.
		MakeButton("EnemiesButton", canvas, "Enemies", battleManager.overPanels.enemyDescription.Show);
	}

	// The Player, kept across scene loads, with the avatar holding the game's gain cards.
	public static void MakePlayerIfNone()
	{
		// FindObjectOfType looks for a Player among the loaded objects; when one exists nothing
		// below runs, so its avatar's hand keeps whatever it already holds.
		if (Object.FindObjectOfType<Player>() != null)
			return;

		Player player = Make<Player>("Player", null);
		player.adventureAvatar = Make<AdventureAvatar>("AdventureAvatar", player.gameObject);
		// A new player's hand starts with all six gain cards in GameData's order: strike, jab,
		// slash, lunge, cleave, smite.
		player.adventureAvatar.cardsInHand.AddRange(GameData.GainCards);
		player.adventure = Make<Adventure>("Adventure", player.gameObject);
		player.quests = Make<Quests>("Quests", player.gameObject);
	}

	static EnemyDeck BuildEnemyDeck(GameObject canvas)
	{
		EnemyDeck deck = Make("EnemyDeck", canvas, typeof(AudioSource), typeof(EnemyDeck)).GetComponent<EnemyDeck>();
		deck.cardSpawnAudio = deck.GetComponent<AudioSource>();
		// Eight holders, one per slot of an EnemyPack's eight entries.
		deck.cardHolders = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			deck.cardHolders[i] = Make("Holder" + i, deck.gameObject).transform;
			// x = -3 + 2 * (i % 4) gives -3, -1, 1, 3 across a row, and y is 2 for slots 0-3 and 0
			// for slots 4-7, so holder 5 sits at (-1, 0); GameData's back row, slots 0-3, lands at
			// the higher y.
			deck.cardHolders[i].localPosition = new Vector3(-3f + 2f * (i % 4), i < 4 ? 2f : 0f, 0f);
		}
		return deck;
	}

	static void BuildCards(GameObject canvas)
	{
		CardHolder holder = Make("CardHolder", canvas, typeof(AudioSource), typeof(CardHolder)).GetComponent<CardHolder>();
		holder.cardDealtAudio = holder.GetComponent<AudioSource>();
		// Four dealt card slots, each a full card view built by GainCard.
		holder.cards = new BattleGainCard[4];
		for (int i = 0; i < 4; i++)
			holder.cards[i] = GainCard("Card" + i, holder.gameObject);

		NextCardPreview preview = Make<NextCardPreview>("NextCardPreview", canvas);
		// The preview uses the same card layout for its single card.
		preview.cardPreview = GainCard("Card", preview.gameObject);
	}

	/// <summary>
	/// One card view: an Animator on the card object, plus an image child and three text children
	/// for name, mana cost and damage.
	/// </summary>
	static BattleGainCard GainCard(string name, GameObject parent)
	{
		BattleGainCard card = Make(name, parent, typeof(Animator), typeof(BattleGainCard)).GetComponent<BattleGainCard>();
		card.anim = card.GetComponent<Animator>();
		card.cardImage = Make<Image>("Image", card.gameObject);
		card.nameText = Label("Name", card.gameObject);
		card.manaCostText = Label("ManaCost", card.gameObject);
		card.damageText = Label("Damage", card.gameObject);
		return card;
	}

	static void BuildMana(GameObject canvas)
	{
		GameObject mana = Make("Mana", canvas);

		ManaBar bar = Make("ManaBar", mana, typeof(EnergyBar), typeof(ManaBar)).GetComponent<ManaBar>();
		bar.manaBar = bar.GetComponent<EnergyBar>();
		bar.manaBar.valueMax = 1000;

		ManaIcon icon = Make("ManaIcon", mana, typeof(Image), typeof(Animator), typeof(AudioSource), typeof(ManaIcon)).GetComponent<ManaIcon>();
		icon.manaCounterAnim = icon.GetComponent<Animator>();
		icon.rechargeAudio = icon.GetComponent<AudioSource>();
		icon.text = Label("Text", icon.gameObject);
	}

	static void BuildAvatar(GameObject canvas)
	{
		GameObject avatar = Make("Avatar", canvas);

		AvatarHealthTitle health = Make("AvatarHealthTitle", avatar, typeof(Text), typeof(AvatarHealthTitle)).GetComponent<AvatarHealthTitle>();
		health.label = health.GetComponent<Text>();

		AvatarBlessIcon bless = Make<AvatarBlessIcon>("AvatarBlessIcon", avatar);
		// Bless and curse icons share one shape: the Icon child holds the duration and amount
		// texts, while the info label sits on the icon component's own object, not under Icon.
		bless.go = Make("Icon", bless.gameObject, typeof(Image));
		bless.durationText = Label("Duration", bless.go);
		bless.healText = Label("Heal", bless.go);
		bless.infoLabel = InfoLabel(bless.gameObject);

		AvatarCurseIcon curse = Make<AvatarCurseIcon>("AvatarCurseIcon", avatar);
		curse.go = Make("Icon", curse.gameObject, typeof(Image));
		curse.durationText = Label("Duration", curse.go);
		curse.damageText = Label("Damage", curse.go);
		curse.infoLabel = InfoLabel(curse.gameObject);

		BloodSplatter blood = Make("BloodSplatter", avatar, typeof(Image), typeof(BloodSplatter)).GetComponent<BloodSplatter>();
		blood.bloodImage = blood.GetComponent<Image>();
		blood.lessBloodSprite = Blank("LessBlood");
		blood.moreBloodSprite = Blank("MoreBlood");

		HurtAudio hurt = Make("HurtAudio", avatar, typeof(AudioSource), typeof(HurtAudio)).GetComponent<HurtAudio>();
		hurt.audio = hurt.GetComponent<AudioSource>();
		// Two clips each for hurt and for death, from Clips.
		hurt.hurtClips = Clips("Hurt");
		hurt.dieClips = Clips("Die");
	}

	static AdventureInfoLabel InfoLabel(GameObject parent)
	{
		// Text and Animator sit on one object and are handed to the label as text and anim.
		AdventureInfoLabel label = Make("InfoLabel", parent, typeof(Text), typeof(Animator), typeof(AdventureInfoLabel)).GetComponent<AdventureInfoLabel>();
		label.text = label.GetComponent<Text>();
		label.anim = label.GetComponent<Animator>();
		return label;
	}

	static BattleOverPanels BuildOverPanels(Camera playgroundCamera)
	{
		BattleOverPanels overPanels = Make<BattleOverPanels>("BattleOverPanels", null);
		overPanels.playgroundCamera = playgroundCamera;
		// Two cameras end up on the over panels: the playground camera from Build and this one, a
		// child of the over panels object.
		overPanels.overPanelCamera = Hidden(Make("OverPanelCamera", overPanels.gameObject, typeof(Camera)));

		EnemyDescription description = Make<EnemyDescription>("EnemyDescription", overPanels.gameObject);
		description.enemyInfoPrefab = enemyInfoPrefab;
		description.panel = Hidden(Make("Panel", description.gameObject, typeof(Image)));
		// The container and all three buttons are children of the panel object, so they follow its
		// active state.
		description.container = Make<ItemContainer>("Container", description.panel);
		description.container.speed = 2f;
		// Previous and Next step the container, moving at speed 2; Close calls Hide on the
		// description itself.
		MakeButton("PreviousButton", description.panel, "<", description.container.Previous);
		MakeButton("NextButton", description.panel, ">", description.container.Next);
		MakeButton("CloseButton", description.panel, "Close", description.Hide);
		overPanels.enemyDescription = description;
		return overPanels;
	}

	#region Prefabs

	static void MakePrefabs()
	{
		// enemyPrefab is set in the same call as every other prefab field, so checking it alone
		// stands for all five.
		if (enemyPrefab != null)
			return;
		enemyPrefab = MakeEnemyPrefab();
		enemyInfoPrefab = MakeEnemyInfoPrefab();

		// The crit label's "Crit!" text is baked into the prefab, and SelfDestruct is set to 1
		// second, the same as the info label below.
		CritMiniLabel crit = Make("CritMiniLabel", null, typeof(Text), typeof(Animator), typeof(AudioSource), typeof(CritMiniLabel), typeof(SelfDestruct)).GetComponent<CritMiniLabel>();
		crit.GetComponent<Text>().text = "Crit!";
		crit.anim = crit.GetComponent<Animator>();
		crit.audio = crit.GetComponent<AudioSource>();
		crit.GetComponent<SelfDestruct>().selfdestruct_in = 1f;
		// The built object is turned into the prefab that the pool for CritMiniLabel.poolID takes
		// in Build.
		critMiniLabelPrefab = Host.MakePrefab(crit.gameObject).GetComponent<CritMiniLabel>();

		InfoMiniLabel info = Make("InfoMiniLabel", null, typeof(Text), typeof(Animator), typeof(InfoMiniLabel), typeof(SelfDestruct)).GetComponent<InfoMiniLabel>();
		info.text = info.GetComponent<Text>();
		info.anim = info.GetComponent<Animator>();
		info.GetComponent<SelfDestruct>().selfdestruct_in = 1f;
		infoMiniLabelPrefab = Host.MakePrefab(info.gameObject).GetComponent<InfoMiniLabel>();

		// Melee projectile, melee hit, heal, bloodlust, fireball projectile, fireball hit, spawner, minion.
		string[] names = { "MeleeProjectile", "MeleeHit", "Heal", "Bloodlust", "FireballProjectile", "FireballHit", "SpawnMinionsSpawner", "SpawnMinionsMinion" };
		particlePrefabs = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Each effect prefab gets a ParticleSystem, an AudioSource, a despawner with a pool id
			// and an auto destruct set to OnlyDeactivate.
			GameObject ps = Make(names[i] + "Particles", null, typeof(ParticleSystem), typeof(AudioSource), typeof(FPUniversalDespawner), typeof(CFX_AutoDestructShuriken));
			ParticleSystem.MainModule main = ps.GetComponent<ParticleSystem>().main;
			main.duration = 0.5f;
			// Only the two names ending in "Projectile" loop: MeleeProjectile (i = 0) and
			// FireballProjectile (i = 4); SpawnMinionsSpawner and the hits do not.
			main.loop = names[i].EndsWith("Projectile");
			// Pool ids run 100 + i, from 100 for MeleeProjectile to 107 for SpawnMinionsMinion,
			// one per effect.
			ps.GetComponent<FPUniversalDespawner>().TargetPoolID = 100 + i;
			ps.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
			particlePrefabs[i] = Host.MakePrefab(ps);
		}
	}

	static BattleEnemy MakeEnemyPrefab()
	{
		BattleEnemy enemy = Make("Enemy", null, typeof(Animator), typeof(AudioSource), typeof(BattleEnemy)).GetComponent<BattleEnemy>();
		GameObject go = enemy.gameObject;
		enemy.anim = go.GetComponent<Animator>();
		// The event time is DeathAnimLength too, so OnDeathAnimEnd fires as the 0.5 s "Death"
		// state ends; changing one of the two without the other moves the call off the end of the
		// state.
		Host.SetState(enemy.anim, "Death", DeathAnimLength, (DeathAnimLength, "OnDeathAnimEnd"));
		enemy.audio = go.GetComponent<AudioSource>();
		// A one-sample mono clip at 44100 Hz, the same form Clips makes.
		enemy.bloodlustCastClip = AudioClip.Create("BloodlustCast", 1, 1, 44100, false);

		enemy.cardImage = Make<Image>("Image", go);
		enemy.hpText = Label("HP", go);
		enemy.dmgText = Label("Dmg", go);

		// The action bar carries an EnergyBar for its value and a FilledRendererUGUI for its look,
		// kept as actionBar and actionBarAppearance.
		GameObject bar = Make("ActionBar", go, typeof(EnergyBar), typeof(EnergyBarToolkit.FilledRendererUGUI));
		enemy.actionBar = bar.GetComponent<EnergyBar>();
		enemy.actionBarAppearance = bar.GetComponent<EnergyBarToolkit.FilledRendererUGUI>();
		// One colour per enemy action: grey for melee, green for heal, red for bloodlust, orange
		// for fireball, purple for spawning minions.
		enemy.meleeColor = new Color(0.8f, 0.8f, 0.8f, 1f);
		enemy.healColor = Color.green;
		enemy.bloodlustColor = Color.red;
		enemy.fireballColor = new Color(1f, 0.5f, 0f, 1f);
		enemy.spawnMinionsColor = new Color(0.6f, 0.2f, 0.8f, 1f);

		enemy.effectManager = Make<EffectManager>("Effects", go);
		// Three effect spots; the three arrays are filled by the same index, so effectGOs[i],
		// effectImages[i] and effectDurationTexts[i] always describe one spot.
		enemy.effectManager.effectGOs = new GameObject[3];
		enemy.effectManager.effectImages = new Image[3];
		enemy.effectManager.effectDurationTexts = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject spot = Hidden(Make("Effect" + i, enemy.effectManager.gameObject, typeof(Image)));
			enemy.effectManager.effectGOs[i] = spot;
			enemy.effectManager.effectImages[i] = spot.GetComponent<Image>();
			enemy.effectManager.effectDurationTexts[i] = Label("Seconds", spot);
		}
		// The BattleEnemy returned is read from the object Host.MakePrefab returns, not from the
		// built scene object.
		return Host.MakePrefab(go).GetComponent<BattleEnemy>();
	}

	static EnemyInfo MakeEnemyInfoPrefab()
	{
		EnemyInfo info = Make<EnemyInfo>("EnemyInfo", null);
		GameObject go = info.gameObject;
		info.enemyNameText = Label("Name", go);
		info.enemyImage = Make<Image>("Image", go);
		info.enemyDescriptionText = Label("Description", go);
		info.hpTextTop = Label("HPTop", go);
		info.hpTextBottom = Label("HPBottom", go);
		info.dmgTextTop = Label("DmgTop", go);
		info.dmgTextBottom = Label("DmgBottom", go);
		// Each ability entry is a fixed-caption label kept only as its GameObject, one per ability
		// flag on EnemyDefinition: heal, bloodlust, fireball and spawn.
		info.abilityGO_heal = Label("Heal", go, "Heals").gameObject;
		info.abilityGO_bloodlust = Label("Bloodlust", go, "Bloodlust").gameObject;
		info.abilityGO_fireball = Label("Fireball", go, "Fireball").gameObject;
		info.abilityGO_spawnsMinions = Label("SpawnsMinions", go, "Spawns minions").gameObject;
		return Host.MakePrefab(go).GetComponent<EnemyInfo>();
	}

	#endregion

	static AudioClip[] Clips(string name)
	{
		// Two clips per name, suffixed 1 and 2, each one sample long, mono, at 44100 Hz and not
		// streamed.
		return new AudioClip[] { AudioClip.Create(name + "1", 1, 1, 44100, false), AudioClip.Create(name + "2", 1, 1, 44100, false) };
	}
}
