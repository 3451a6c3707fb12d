using System;
using System.Collections;
using UnityEngine;
using BrivaVia;

public class MMManager : MonoBehaviour {

	public static MMManager Instance { get; private set; }

	public ShopScreen shopScreen;
	public CardScreen cardScreen;
	public QuestDefinition[] quests;
	public EncounterCardPreview[] finalEncounterCardPreviews; // one a quest, in the order of quests

	public event Action<int> PlayerJustDiedOnQuestEvent;
	public event Action<int> PlayerFinishedQuestEvent;

	void Awake () {
		Instance = this;
	}

	void Start () {
		Lantelin.Social.Server.CheckNewData ();
		ShowFinalEncounterCards ();
		StartCoroutine (RaiseQuestEndEvents ());
	}

	// A final encounter card is shown as encountered once it is known in its quest.
	void ShowFinalEncounterCards () {
		for (int i = 0; i < quests.Length; i++) {
			finalEncounterCardPreviews [i].Definition = quests [i].finalEncounterCard;
			finalEncounterCardPreviews [i].Encountered = Player.Quests.IsEncounterCardKnownAboutInQuest (quests [i].questNumber, quests [i].finalEncounterCard.id);
		}
	}

	// Tells how the adventure that led back here ended, one frame later, once every object of the scene has run its Start.
	IEnumerator RaiseQuestEndEvents () {
		yield return null;

		Adventure.END end = Player.Adventure.End;
		Player.Adventure.End = Adventure.END.NONE;

		if (end == Adventure.END.DIED && PlayerJustDiedOnQuestEvent != null) {
			PlayerJustDiedOnQuestEvent (Player.Adventure.Quest.questNumber);
		} else if (end == Adventure.END.FINISHED && PlayerFinishedQuestEvent != null) {
			PlayerFinishedQuestEvent (Player.Adventure.Quest.questNumber);
		}
	}

	// Wired to CodeRedeemerPanel.OnCodeReward.
	public void CodeRewarded (int rewardType, int amount) {
		Lantelin.Currency.GetCurrency ((CurrencyManager.CURRENCY_TYPE)rewardType).Amount += amount;
	}

	// Wired to SocialPanel.OnReward.
	public void SocialRewarded (int amount) {
		Lantelin.Currency.Gems.Amount += amount;
	}
}
