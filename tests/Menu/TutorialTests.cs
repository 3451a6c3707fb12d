using System.Collections.Generic;
using System.Linq;
using UnityStandIn;
using Xunit;
using TutorialDesigner;

namespace MenuTests
{
	// The tutorials the main menu starts (heard on TutorialDesigner's EventManager), and the encounter card description.
	public class TutorialTests : MenuTest
	{
		static readonly string[] Events = { "StartUpgradeCardTutorial", "StartGnorlDiscoveredTutorial", "StartQ1DoneTutorial", "StartGrindQ1Tutorial" };
		readonly List<string> heard = new List<string>();
		readonly System.Action[] listeners;

		public TutorialTests()
		{
			listeners = Events.Select(e => (System.Action)(() => heard.Add(e))).ToArray();
			for (int i = 0; i < Events.Length; i++)
				EventManager.AddListener(Events[i], listeners[i]);
		}

		public override void Dispose()
		{
			for (int i = 0; i < Events.Length; i++)
				EventManager.RemoveListener(Events[i], listeners[i]);
			base.Dispose();
		}

		static TutorialSceneManagerMM Tutorial { get { return Find<TutorialSceneManagerMM>("Tutorial"); } }

		// A quest played to its end, then back to the main menu; what was heard.
		string[] End(int quest, bool won)
		{
			heard.Clear();
			Player.Adventure.StartQuest(GameData.Quests[quest - 1]);
			if (won)
				Player.Adventure.BattleWon();
			else
				Player.Adventure.BattleLost();
			Host.LoadScene("MainMenu");
			Host.Run(1f);
			return heard.OrderBy(e => e).ToArray();
		}

		string[] Focus()
		{
			heard.Clear();
			Tab("ShopTab");
			Tab("CardsTab");
			return heard.ToArray();
		}

		[Fact]
		public void UpgradableCardStartsItsTutorialOnTheCardScreenUntilDone()
		{
			Load();
			Player.Cards.AddCardToCollection(1, 1, true);
			Assert.Empty(Focus());
			Player.Cards.AddCardToCollection(1, 1, true);
			Assert.Equal(Events.Take(1), Focus());
			heard.Clear();
			Restart();
			Assert.Equal(Events.Take(1), heard);
			Tutorial.UpgradeCardTutorialIsDone();
			Assert.Empty(Focus());
			Restart();
			Assert.Empty(heard);
		}

		// The gnorl tutorial on a death once quest 1's final card is known, the grind one on the third death on
		// quest 2, the quest 1 done one when quest 1 is finished; none once done, in a later run too.
		[Fact]
		public void QuestEndsStartTheirTutorialsUntilDone()
		{
			Load();
			Assert.Empty(End(2, false));
			Assert.Empty(End(2, false));
			Assert.Equal(new[] { Events[1] }, End(1, false));
			Assert.Equal(new[] { Events[1], Events[3] }, End(2, false));
			Assert.Empty(End(2, true));
			Assert.Equal(new[] { Events[2] }, End(1, true));
			Tutorial.GnorlDiscoveredTutorialIsDone();
			Tutorial.GrindQ1TutorialIsDone();
			Tutorial.Q1DoneTutorialIsDone();
			Restart();
			Assert.Empty(End(2, false));
			Assert.Empty(End(1, true));
		}

		[Fact]
		public void EncounterCardDescriptionHidesWhatIsNotYetEncountered()
		{
			const string card = "Canvas/EncounterCards/Quest1FinalCard", d = "Canvas/ImmortalUI/EncounterCardDescription/Panel";
			EncounterCardDefinition gnorl = GameData.Quests[0].finalEncounterCard;
			Load();
			Assert.True(Shown(card + "/QuestionMark"));
			Click(card);
			Assert.Equal((gnorl.name, "???"), (Text(d + "/Name"), Text(d + "/Description")));
			Click(d + "/CloseButton");
			Assert.False(Shown(d));
			Player.Adventure.StartQuest(GameData.Quests[0]);
			Host.LoadScene("MainMenu");
			Host.Run(0.5f);
			Assert.False(Shown(card + "/QuestionMark"));
			Click(card);
			Assert.True(Shown(d));
			Assert.Equal("A shaman and an orc warlord rule three goblins here.", Text(d + "/Description"));
		}
	}
}
