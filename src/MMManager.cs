using System;
using System.Collections;
using UnityEngine;
using BrivaVia;

public class MMManager : MonoBehaviour {

	public static MMManager Instance { get; private set; }

	public ShopScreen shopScreen;
	public CardScreen cardScreen;

	public event Action<int> PlayerJustDiedOnQuestEvent;
	public event Action<int> PlayerFinishedQuestEvent;

	void Awake () {
		Instance = this;
	}

	void Start () {
		Lantelin.Social.Server.CheckNewData ();
		StartCoroutine (RaiseQuestEndEvents ());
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
