using UnityEngine;
using UnityStandIn;
using Xunit;

namespace BattleTests
{
	// The battle's course: enemies hitting the avatar, playing cards, winning, losing, speed and the paused enemy description.
	public class BattleFlowTests : BattleTest
	{
		// A goblin's melee hit takes its damage off the avatar (3 s attack), a fire imp's fireball its fireball damage (4 s cast).
		[Fact]
		public void EnemyHitsLowerTheAvatarsHealth()
		{
			Fight("....GF..");
			Assert.Equal("100", Health);
			Host.Run(3.55f);
			Assert.Equal("98", Health);
			Host.Run(2.05f);
			Assert.Equal(90, Player.AdventureAvatar.Health);
			Assert.Equal("90", Health);
		}

		[Fact]
		public void PlayingACardSpendsItsManaHitsItsTargetAndDealsTheNextCard()
		{
			Fight("...GG...");
			GainCardDefinition next = BattleManager.Instance.dealer.NextCardDef;
			Assert.Equal(next.name, Text("Canvas/NextCardPreview/Card/Name"));
			Play("Lunge", 3); // 2 mana, 3 damage; back row, no one before it
			Assert.Equal(("3", "3"), (Text("Canvas/Mana/ManaIcon/Text"), Hp(3)));
			Assert.True(Card(0).gameObject.activeSelf);
			Assert.Equal(next.name, Text("Canvas/CardHolder/Card0/Name"));
			Assert.NotEqual(next.name, Text("Canvas/NextCardPreview/Card/Name"));
			Host.Run(2.1f);
			Assert.Equal("4", Text("Canvas/Mana/ManaIcon/Text"));
		}

		// Bless and curse show on the avatar's icons while they last, with a popup for a positive change only.
		[Fact]
		public void BlessAndCurseShowOnTheAvatarsIcons()
		{
			Fight("....G...");
			Player.AdventureAvatar.SetBless(4, 3);
			Player.AdventureAvatar.SetCurse(2, 5);
			Assert.Equal(("4", "(3)", "+4", "-2", "(5)", "-2"), (Text("Canvas/Avatar/AvatarBlessIcon/Icon/Heal"), Text("Canvas/Avatar/AvatarBlessIcon/Icon/Duration"),
				Text("Canvas/Avatar/AvatarBlessIcon/InfoLabel"), Text("Canvas/Avatar/AvatarCurseIcon/Icon/Damage"), Text("Canvas/Avatar/AvatarCurseIcon/Icon/Duration"), Text("Canvas/Avatar/AvatarCurseIcon/InfoLabel")));
			Host.Find("Canvas/Avatar/AvatarCurseIcon/InfoLabel").SetActive(false);
			Player.AdventureAvatar.SetBless(0, 0);
			Player.AdventureAvatar.SetCurse(0, 0);
			Assert.Equal((false, false, false), (Host.Find("Canvas/Avatar/AvatarBlessIcon/Icon").activeSelf, Host.Find("Canvas/Avatar/AvatarCurseIcon/Icon").activeSelf, Host.Find("Canvas/Avatar/AvatarCurseIcon/InfoLabel").activeSelf));
		}

		// Refused: a back-row enemy with a front-row one before it, a dead enemy, too little mana.
		[Theory, InlineData(1, ""), InlineData(4, "dead"), InlineData(4, "mana")]
		public void ACardIsRefused(int slot, string why)
		{
			Fight(".S..G...");
			if (why == "dead")
				E(4).GotHit(6);
			if (why == "mana")
				Mana.SpendMana(Mana.Mana - Card(0).Definition.manaCost + 1);
			string hp = Hp(slot), mana = Text("Canvas/Mana/ManaIcon/Text"), name = Text("Canvas/CardHolder/Card0/Name");
			Card(0).PlayOnEnemy(E(slot));
			Assert.Equal((hp, mana, name), (Hp(slot), Text("Canvas/Mana/ManaIcon/Text"), Text("Canvas/CardHolder/Card0/Name")));
			Assert.True(Card(0).gameObject.activeSelf);
		}

		// Through the main menu's quest button; the last enemy's death animation ends the battle.
		[Fact]
		public void AllEnemiesDeadWinsRaisesTheHighestQuestAndReturnsToTheMenu()
		{
			Host.LoadScene("MainMenu");
			Host.Run(0.5f);
			Player.AdventureAvatar.Health = 10;
			Click("Canvas/Quests/Quest1Button");
			Until(() => E(6) != null && Mana.enabled);
			Assert.Equal(("Goblin Shaman", "100", 1), (E(1).Definition.name, Health, Player.Quests.HighestQuestNumber));
			for (int i = 0; i < 8; i++)
				E(i)?.GotHit(99);
			Host.Run(0.6f);
			Assert.Equal(Adventure.END.FINISHED, Player.Adventure.End);
			Assert.Equal(2, Player.Quests.HighestQuestNumber);
			Assert.NotNull(BattleManager.Instance);
			Host.Run(2f);
			Assert.Null(BattleManager.Instance);
			Assert.NotNull(Host.Find("Canvas/Quests/Quest1Button"));
			Host.Reset();
			Host.SetPlayerPrefsPath(prefsPath);
			Scenes.RegisterAll();
			Host.LoadScene("MainMenu"); // a new run sees what the battle saved
			Assert.Equal(2, Player.Quests.HighestQuestNumber);
			Assert.True(Player.Quests.IsEncounterCardKnownAboutInQuest(1, 101));
		}

		// The avatar at 0 loses: the enemies are despawned (whose deaths don't turn it into a win), mana stops.
		[Fact]
		public void AvatarHealthAtZeroLosesAndReturnsToTheMenu()
		{
			Fight("....GG..");
			Player.AdventureAvatar.Health = 1;
			Host.Run(3.55f);
			Assert.Equal("0", Health);
			Assert.Equal(Adventure.END.DIED, Player.Adventure.End);
			Assert.True(E(4).IsDead && E(5).IsDead);
			Assert.False(Mana.enabled);
			Host.Run(0.6f);
			Assert.Equal(Adventure.END.DIED, Player.Adventure.End);
			Assert.Equal(1, Player.Quests.HighestQuestNumber);
			Host.Run(2f);
			Assert.NotNull(Host.Find("Canvas/Quests"));
		}

		[Fact]
		public void SpeedControlShowsFromQuestTwoAndCyclesTheBattleSpeed()
		{
			const string speed = "Canvas/BattleSpeedController";
			Fight("....G...");
			Assert.False(Host.Find(speed).activeSelf);
			Player.Quests.QuestFinished(1);
			Fight("....G...");
			Assert.Equal("1x", Text(speed + "/Text"));
			Click(speed);
			Assert.Equal(("1.<size=48>5x</size>", 1.5f), (Text(speed + "/Text"), Services.BattleTime.Speed));
			Click(speed);
			Assert.Equal("2x", Text(speed + "/Text"));
			Host.Run(1f);
			Assert.InRange(Bar(4), 60, 73); // 2 s of its 3 s attack
			Click(speed);
			Assert.Equal(("1x", 1f), (Text(speed + "/Text"), Services.BattleTime.Speed));
		}

		// The enemies button shows one info per enemy type of the pack and pauses the battle until closed.
		[Fact]
		public void EnemyDescriptionPausesTheBattleWhileShown()
		{
			const string panel = "BattleOverPanels/EnemyDescription/Panel";
			Fight(".SW.GGG.");
			Host.Run(0.5f);
			int bar = Bar(4);
			float mana = Mana.ManaBit;
			for (int i = 0; i < 2; i++)
			{
				Click("Canvas/EnemiesButton");
				Assert.True(Host.Find(panel).activeSelf && !Host.Find("Main Camera").GetComponent<Camera>().enabled);
				Assert.Equal(3, Host.Find(panel + "/Container").GetComponent<ItemContainer>().items.Count);
				Assert.Equal("Goblin Shaman", Text(panel + "/Container/EnemyInfo(Clone)/Name"));
				Host.Run(1f);
				Assert.Equal((bar, mana), (Bar(4), Mana.ManaBit));
				Click(panel + "/CloseButton");
				Assert.False(Host.Find(panel).activeSelf);
				Host.Run(0.5f);
				Assert.True(Bar(4) > bar && Mana.ManaBit > mana);
				(bar, mana) = (Bar(4), Mana.ManaBit);
			}
		}
	}
}
