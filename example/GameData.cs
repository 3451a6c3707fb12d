// The game's data assets in their plainest form, made in code (the stand-in for the asset files):
// the enemies (between them every ability), the enemy packs, the gain cards the avatar holds (between
// them every effect), and the quests, each going to a final encounter that fights a pack. Made once,
// on first use.
using UnityEngine;
using static Scenes;

public static class GameData
{
	/// <summary>
	/// Six enemy definitions; Spiderling also serves as the spider queen's minion.
	/// </summary>
	public static readonly EnemyDefinition Goblin, Shaman, Warlord, FireImp, SpiderQueen, Spiderling;
	public static readonly EnemyPack GoblinCamp, SpiderCave;
	public static readonly GainCardDefinition[] GainCards;
	public static readonly QuestDefinition[] Quests;

	/// <summary>
	/// The static constructor runs once, before the first use of any GameData member, and it is the
	/// only place these readonly fields can be set.
	/// </summary>
	static GameData()
	{
		// Arguments are name, description, hp, dmg and attackTime: the goblin has 6 hp, 2 damage
		// and a 3 second attack time.
		Goblin = Enemy("Goblin", "Hits hard for its size.", 6, 2, 3f);

		Shaman = Enemy("Goblin Shaman", "Heals a hurt ally beside it.", 5, 1, 3f);
		Shaman.hasAbilityHeal = true;
		Shaman.healTime = 3f;
		Shaman.healAmount = 3;

		Warlord = Enemy("Orc Warlord", "Fills itself and those beside it with bloodlust.", 9, 3, 3.5f);
		Warlord.hasAbilityBloodlust = true;
		Warlord.bloodlustCastTime = 3f;
		Warlord.bloodlustDamageMultiplier = 1.5f;
		Warlord.bloodlustSpeedMultiplier = 1.5f;
		Warlord.bloodlustEffectDuration = 6;

		FireImp = Enemy("Fire Imp", "Hurls fireballs.", 6, 1, 3f);
		FireImp.hasAbilityFireball = true;
		FireImp.fireballCastTime = 4f;
		FireImp.fireballDmg = 8;

		// Spiderling is made before the queen because her minionsDefinifion reads it; moved below
		// her, she would take null.
		Spiderling = Enemy("Spiderling", "Small, quick and many.", 2, 1, 2f);

		SpiderQueen = Enemy("Spider Queen", "Spawns spiderlings into the empty spots around her.", 10, 2, 3f);
		SpiderQueen.hasAbilitySpawn = true;
		SpiderQueen.spawnCastTime = 5f;
		SpiderQueen.minionsDefinifion = Spiderling;

		// Slots: 0-3 the back row, 4-7 the front row.
		GoblinCamp = Pack(null, Shaman, Warlord, null, Goblin, Goblin, Goblin, null);
		// Pack takes its eight entries as a params array, and null marks an empty slot: here the
		// fire imp and the queen hold back slots 1 and 2, and a goblin and a spiderling hold front
		// slots 5 and 6.
		SpiderCave = Pack(null, FireImp, SpiderQueen, null, null, Goblin, Spiderling, null);

		// Between them the cards carry every effect a card can put on an enemy.
		GainCardDefinition strike = GainCard(1, "Strike", 1, 3);
		// Strike has id 1, costs 1 mana, deals 3 damage and has a 0.25 crit chance.
		strike.critChance = 0.25f;

		GainCardDefinition jab = GainCard(2, "Jab", 1, 2);
		jab.stunDuration = 2f;
		jab.stunImage = Blank("Stun");

		GainCardDefinition slash = GainCard(3, "Slash", 2, 3);
		slash.dotStackable = true;
		slash.dotDamagePerTick = 1;
		slash.dotTickDuration = 1f;
		slash.dotDuration = 3f;
		slash.dotImage = Blank("Bleed");

		GainCardDefinition lunge = GainCard(4, "Lunge", 2, 3);
		lunge.slowSpeedMultiplier = 0.5f;
		lunge.slowDuration = 4f;
		lunge.slowImage = Blank("Slow");

		GainCardDefinition cleave = GainCard(5, "Cleave", 2, 3);
		cleave.crippledDamageMultiplier = 0.5f;
		cleave.crippledDuration = 4f;
		cleave.crippledImage = Blank("Crippled");

		GainCardDefinition smite = GainCard(6, "Smite", 3, 4);
		// Smite's damage over time also heals the player by dotHealAmount 2; slash, the other card
		// with damage over time, sets no dotID and no heal but marks its own as stackable.
		smite.dotID = 0;
		smite.dotDamagePerTick = 1;
		smite.dotTickDuration = 1f;
		smite.dotDuration = 3f;
		smite.dotImage = Blank("Drain");
		smite.dotHealsPlayer = true;
		smite.dotHealAmount = 2;

		// This order is the order of a new player's starting hand.
		GainCards = new GainCardDefinition[] { strike, jab, slash, lunge, cleave, smite };

		// Each quest's final encounter fights one pack: quest 1 GoblinCamp, quest 2 SpiderCave.
		Quests = new QuestDefinition[] {
			Quest(1, "The Goblin Camp", "Drive the goblins out of the valley.", 101, "Goblin Camp",
				"A shaman and an orc warlord rule three goblins here.", GoblinCamp),
			Quest(2, "The Spider Cave", "Clear the cave of its queen and her brood.", 201, "Spider Cave",
				"The spider queen, a fire imp and a goblin hold the cave.", SpiderCave),
		};
	}

	/// <summary>
	/// Each helper makes a fresh ScriptableObject instance in memory and sets only the fields it is
	/// given; the rest keep their defaults.
	/// </summary>
	static EnemyDefinition Enemy(string name, string description, int hp, int dmg, float attackTime)
	{
		EnemyDefinition enemy = ScriptableObject.CreateInstance<EnemyDefinition>();
		enemy.name = name;
		enemy.description = description;
		enemy.hp = hp;
		enemy.dmg = dmg;
		enemy.attackTime = attackTime;
		return enemy;
	}

	static EnemyPack Pack(params EnemyDefinition[] enemies)
	{
		EnemyPack pack = ScriptableObject.CreateInstance<EnemyPack>();
		pack.enemies = enemies;
		return pack;
	}

	static GainCardDefinition GainCard(int id, string name, int manaCost, int damage)
	{
		GainCardDefinition card = ScriptableObject.CreateInstance<GainCardDefinition>();
		card.id = id;
		card.name = name;
		card.manaCost = manaCost;
		card.damage = damage;
		return card;
	}

	// A quest whose final encounter card is a battle against the pack.
	static QuestDefinition Quest(int number, string name, string description, int finalCardId, string finalCardName, string finalCardDescription, EnemyPack pack)
	{
		// The chain runs quest to final card to response action to pack: the action marks a battle
		// and carries the pack, and the card holds the action.
		EncounterResponseAction battle = ScriptableObject.CreateInstance<EncounterResponseAction>();
		battle.battleAction = true;
		battle.battleDescriptionText = "To battle!";
		battle.enemyPack = pack;

		EncounterCardDefinition finalCard = ScriptableObject.CreateInstance<EncounterCardDefinition>();
		finalCard.id = finalCardId;
		finalCard.name = finalCardName;
		finalCard.infoDescription = finalCardDescription;
		finalCard.action = battle;

		QuestDefinition quest = ScriptableObject.CreateInstance<QuestDefinition>();
		quest.questNumber = number;
		quest.name = name;
		quest.description = description;
		quest.finalEncounterCard = finalCard;
		// The card list holds only the final card, so each quest is a single encounter.
		quest.encounterCards = new EncounterCardDefinition[] { finalCard };
		return quest;
	}
}
