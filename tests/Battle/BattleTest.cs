using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace BattleTests
{
	// The Battle scene as the example builds it. A pack string gives slot i its enemy (0-3 back row, 4-7 front):
	// G Goblin, S Shaman, W Warlord, F Fire Imp, Q Spider Queen, '.' none.
	public abstract class BattleTest : EngineTest
	{
		readonly List<string> errors = new List<string>();

		protected BattleTest() { Scenes.RegisterAll(); Application.logMessageReceived += Log; }

		// Fails the test if a game callback threw or logged an error.
		public override void Dispose() { Application.logMessageReceived -= Log; base.Dispose(); Assert.Empty(errors); }

		void Log(string m, string s, LogType t) { if (t == LogType.Exception || t == LogType.Error) errors.Add(m); }

		// Starts a quest over the pack on Player.Adventure as a quest button does, loads Battle, runs `dealt` once
		// the enemies are dealt, and steps on to the frame the battle starts (the enemies' first decisions).
		protected static void Fight(string pack, Action dealt = null)
		{
			Host.LoadScene("Battle");
			QuestDefinition q = ScriptableObject.CreateInstance<QuestDefinition>();
			q.questNumber = 1;
			q.finalEncounterCard = ScriptableObject.CreateInstance<EncounterCardDefinition>();
			q.finalEncounterCard.action = ScriptableObject.CreateInstance<EncounterResponseAction>();
			q.finalEncounterCard.action.enemyPack = ScriptableObject.CreateInstance<EnemyPack>();
			q.finalEncounterCard.action.enemyPack.enemies = pack.Select(c => c switch {
				'G' => GameData.Goblin, 'S' => GameData.Shaman, 'W' => GameData.Warlord, 'F' => GameData.FireImp, 'Q' => GameData.SpiderQueen, _ => null }).ToArray();
			Player.Adventure.StartQuest(q);
			Until(() => Enumerable.Range(0, 8).All(i => pack[i] == '.' || E(i) != null));
			dealt?.Invoke();
			Until(() => Mana.enabled);
		}

		// Steps frames until done (at most 20 s).
		protected static void Until(Func<bool> done) { for (int i = 0; i < 600 && !done(); i++) Host.Step(1f / 30); Assert.True(done()); }

		protected static ManaManager Mana { get { return BattleManager.Instance.manaManager; } }

		protected static BattleEnemy E(int slot) { return Host.Find("Canvas/EnemyDeck/Holder" + slot + "/Enemy(Clone)")?.GetComponent<BattleEnemy>(); }

		protected static BattleGainCard Card(int i) { return Host.Find("Canvas/CardHolder/Card" + i).GetComponent<BattleGainCard>(); }

		// Puts the game's card of that name into the hand's first slot and plays it on the slot's enemy.
		protected static void Play(string card, int slot)
		{
			Card(0).Definition = GameData.GainCards.First(c => c.name == card);
			Card(0).PlayOnEnemy(E(slot));
		}

		protected static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }

		protected static string Hp(int slot) { return E(slot).hpText.text; }

		protected static string Dmg(int slot) { return E(slot).dmgText.text; }

		protected static int Bar(int slot) { return E(slot).actionBar.valueCurrent; }

		protected static string Health { get { return Text("Canvas/Avatar/AvatarHealthTitle"); } }

		// Which effect spots of the enemy show, e.g. "+-+".
		protected static string Spots(int slot) { return string.Concat(E(slot).effectManager.effectGOs.Select(g => g.activeSelf ? '+' : '-')); }

		// The action each slot's enemy is on, by its action bar's colour: Melee, Heal, Bloodlust, Fireball, Spawn.
		protected static string Acts()
		{
			return string.Concat(Enumerable.Range(0, 8).Select(i => E(i) == null ? '.' : "?MHBFS"[1 + Array.IndexOf(new[] { E(i).meleeColor, E(i).healColor,
				E(i).bloodlustColor, E(i).fireballColor, E(i).spawnMinionsColor }, E(i).actionBarAppearance.spriteBarColor)]));
		}

		protected static void Click(string path)
		{
			Button b = Host.Find(path).GetComponent<Button>();
			Assert.True(b.gameObject.activeInHierarchy && b.interactable, path);
			b.onClick.Invoke();
		}
	}
}
