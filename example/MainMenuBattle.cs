// The battle's part of the "MainMenu" scene: the Player (when none is kept from an earlier scene)
// and a button per quest that starts the quest on the player's adventure and loads "Battle"
// through Demo_LoadScene. The battle loads "MainMenu" again when it ends.
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

public static partial class MainMenuScene
{
	static partial void BuildBattlePart(GameObject canvas)
	{
		BattleScene.MakePlayerIfNone();

		GameObject quests = Make("Quests", canvas);
		foreach (QuestDefinition quest in GameData.Quests)
		{
			Button button = TapButton("Quest" + quest.questNumber + "Button", quests, "Quest " + quest.questNumber + ": " + quest.name,
				() => Player.Adventure.StartQuest(quest));
			Demo_LoadScene loader = button.gameObject.AddComponent<Demo_LoadScene>();
			loader.scene = "Battle";
			button.onClick.AddListener(loader.LoadScene);
		}
	}

	// The Lantelin object as this scene holds it, for the other scenes that hold it too.
	public static BrivaVia.Lantelin BuildLantelinObject()
	{
		return BuildLantelin();
	}
}
