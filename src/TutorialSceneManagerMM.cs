/*
 * Decides when to start four one-shot tutorials by firing named TutorialDesigner events in
 * reaction to MMManager notifications. Completion flags and a death counter are loaded once,
 * through Initialize, and saved on every change. The public *IsDone methods are the only way a
 * flag gets set, so a trigger can fire again until its matching method is called. Death and finish
 * checks wait half a second inside coroutines before they evaluate anything.
 */
using UnityEngine;
using System.Collections;
using static BrivaVia.Lantelin;

public class TutorialSceneManagerMM : MonoBehaviour {
	/// <summary>
	/// This guard makes sure Load runs once even if Initialize is called more than once.
	/// </summary>
	private bool initialized;

	private bool upgradeCardsTutorialDone;

	public EncounterCardDefinition gnorlCard;
	private bool gnorlDiscoveredTutorialDone;

	private bool q1DoneTutorialDone;

	/// <summary>
	/// The grind tutorial starts on the third death on quest 2, or any later one.
	/// </summary>
	private const int MIN_DEATHS_ON_Q2_BEFORE_GRIND_TUTORIAL = 3;
	private bool grindQ1TutorialDone;
	private int deathsOnQuest2;

	void Initialize () {
		if (!initialized) {
			initialized = true;
			Load ();
		}
	}

	void Start () {
		Initialize ();

		// MMManager.Instance and its cardScreen must already exist when Start runs.
		MMManager.Instance.cardScreen.CardScreenFocused += CardScreenFocused;
		MMManager.Instance.PlayerJustDiedOnQuestEvent += PlayerJustDiedOnQuest;
		MMManager.Instance.PlayerFinishedQuestEvent += PlayerFinishedQuest;
	}

	void OnDestroy () {
		// These null checks cover the case where the manager is destroyed first at teardown.
		if (MMManager.Instance != null && MMManager.Instance.cardScreen != null) {
			MMManager.Instance.cardScreen.CardScreenFocused -= CardScreenFocused;
		}

		if (MMManager.Instance != null) {
			MMManager.Instance.PlayerJustDiedOnQuestEvent -= PlayerJustDiedOnQuest;
			MMManager.Instance.PlayerFinishedQuestEvent -= PlayerFinishedQuest;
		}
	}

    /// <summary>
    /// Both checks run as independent coroutines for the same death.
    /// </summary>
    private void PlayerJustDiedOnQuest(int questNumber)
    {
		// Quick and Dirty
		StartCoroutine (CheckForGnorlDiscoveredTutorialCoroutine (questNumber));
		StartCoroutine (CheckForGrindQ1TutorialCoroutine (questNumber));
	}

    private void PlayerFinishedQuest(int questNumber)
    {
		// Quick and Dirty
		StartCoroutine (CheckForQ1DoneTutorialCoroutine (questNumber));
	}

    void CardScreenFocused () {
		// Checking the flag first skips the collection scan once the tutorial is done. Until then,
		// it fires on every focus that finds an upgradable card.
		if (!upgradeCardsTutorialDone && PlayerHasUpgradableCard ()) {
			TutorialDesigner.EventManager.TriggerEvent ("StartUpgradeCardTutorial");
		}
	}

	private bool PlayerHasUpgradableCard () {
		// The scan stops at the first card that can be upgraded.
		foreach (int id in Player.Cards.CardsInCollection.Keys) {
			if (Player.Cards.CanCardBeUpgraded (id)) {
				return true;	// Player has upgradable card
			}
		}
		return false;	// Dont
	}

	public void UpgradeCardTutorialIsDone () {
		upgradeCardsTutorialDone = true;
		Save ();
	}

	private IEnumerator CheckForGnorlDiscoveredTutorialCoroutine (int questNumber) {
		yield return new WaitForSeconds (0.5f);

		// This checks what is known in quest 1, whichever quest the death happened on.
		if (!gnorlDiscoveredTutorialDone && Player.Quests.IsEncounterCardKnownAboutInQuest (1, gnorlCard.id)) {
			TutorialDesigner.EventManager.TriggerEvent ("StartGnorlDiscoveredTutorial");
		}
	}

	public void GnorlDiscoveredTutorialIsDone () {
		gnorlDiscoveredTutorialDone = true;
		Save ();
	}

	private IEnumerator CheckForQ1DoneTutorialCoroutine (int questNumber) {
		yield return new WaitForSeconds (0.5f);

		// It fires only when the finished quest is quest 1.
		if (!q1DoneTutorialDone && questNumber == 1) {
			TutorialDesigner.EventManager.TriggerEvent ("StartQ1DoneTutorial");
		}
	}

	public void Q1DoneTutorialIsDone () {
		q1DoneTutorialDone = true;
		Save ();
	}

	private IEnumerator CheckForGrindQ1TutorialCoroutine (int questNumber) {
		yield return new WaitForSeconds (0.5f);

		if (!grindQ1TutorialDone && questNumber == 2) {
			// The count is saved right away so it survives restarts. For example, the third death
			// on quest 2 makes it 3, which reaches the threshold and fires the event, and later
			// deaths fire it again until GrindQ1TutorialIsDone.
			++deathsOnQuest2;
			Save ();

			if (deathsOnQuest2 >= MIN_DEATHS_ON_Q2_BEFORE_GRIND_TUTORIAL) {
				TutorialDesigner.EventManager.TriggerEvent ("StartGrindQ1Tutorial");
			}
		}
	}

	public void GrindQ1TutorialIsDone () {
		grindQ1TutorialDone = true;
		Save ();
	}

	private void Save () {
		Saver.Game.Save (upgradeCardsTutorialDone, "Tutorial_UpgradeCardsTutorialDone");
		Saver.Game.Save (gnorlDiscoveredTutorialDone, "Tutorial_GnorlDiscoveredTutorialDone");
		Saver.Game.Save (q1DoneTutorialDone, "Tutorial_Q1DoneTutorialDone");
		Saver.Game.Save (grindQ1TutorialDone, "Tutorial_GrindQ1TutorialDone");
		Saver.Game.Save (deathsOnQuest2, "Tutorial_DeathsOnQuest2");
	}

	/// <summary>
	/// Keys that are absent leave a flag false and the counter at 0.
	/// </summary>
	private void Load () {
		if (Saver.Game.Exists ("Tutorial_UpgradeCardsTutorialDone")) {
			upgradeCardsTutorialDone = Saver.Game.Load<bool> ("Tutorial_UpgradeCardsTutorialDone");
		}

		if (Saver.Game.Exists ("Tutorial_GnorlDiscoveredTutorialDone")) {
			gnorlDiscoveredTutorialDone = Saver.Game.Load<bool> ("Tutorial_GnorlDiscoveredTutorialDone");
		}

		if (Saver.Game.Exists ("Tutorial_Q1DoneTutorialDone")) {
			q1DoneTutorialDone = Saver.Game.Load<bool> ("Tutorial_Q1DoneTutorialDone");
		}

		if (Saver.Game.Exists ("Tutorial_GrindQ1TutorialDone")) {
			grindQ1TutorialDone = Saver.Game.Load<bool> ("Tutorial_GrindQ1TutorialDone");
		}

		if (Saver.Game.Exists ("Tutorial_DeathsOnQuest2")) {
			deathsOnQuest2 = Saver.Game.Load<int> ("Tutorial_DeathsOnQuest2");
		}
	}

}
