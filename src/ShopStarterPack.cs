/*
 * Runs a one-time, one-day starter offer in the shop. Init loads the saved state and marks the
 * offer missed if its deadline has passed unbought. If the player is still eligible, it waits for
 * InAppMerchant to be ready, subscribes to its purchase event, starts the deadline on first
 * showing, fills the labels, counts down every second and raises NoteworthyEvent. A purchase goes
 * from BuyStarterTapped through the merchant to StarterPackBought, which grants gold, gems and an
 * opened chest and then saves the bought flag. Three fields hold the state, and they persist
 * through Saver.Game under "Shop." keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using DG.Tweening;
using static BrivaVia.Lantelin;

public class ShopStarterPack : MonoBehaviour {

	/// <summary>
	/// 24*60 gives 1440 minutes, which is added to DateTime.Now the first time the pack is shown.
	/// </summary>
	private const int OfferDurationMinutes = 24*60;		// 1 day

	private const int StarterPackGoldAmount = 30000;
	private const int StarterPackGemsAmount = 1200;

	public ExpandableItem exItem;
	public Text timeLabel;
	public Text goldLabel;
	public Text gemsLabel;
	public AudioSource currencyAudio;
	public AudioSource buyAudio;
	
	private bool starterPackAlreadyBought;
	private bool starterPackMissed;
	/// <summary>
	/// MaxValue means the pack has never been shown. Only CheckInAppMerchantInitialization replaces
	/// it with a real deadline.
	/// </summary>
	private DateTime starterPackEndTime = DateTime.MaxValue;

	/// <summary>
	/// This stays false until the offer has actually been displayed, so NoteworthyEvent listeners
	/// can read it afterwards.
	/// </summary>
	private bool isNoteworthy;
	public bool IsNoteworthy {
		get { return isNoteworthy; }
		private set { isNoteworthy = value; }
	}
	public event Action NoteworthyEvent;

	/// <summary>
	/// The handler is only added once the merchant is ready, but removing a handler that was never
	/// added does nothing in C#.
	/// </summary>
	void OnDestroy () {
		if (InAppMerchant.Instance != null) {
			InAppMerchant.Instance.StarterPackBoughtEvent -= StarterPackBought;
		}
	}

	public void Init () {
		Load ();
		
		// While the end time is still MaxValue, Now can never be later, so an unseen pack is never
		// marked missed. Once set, the missed flag only clears through ReenableMissedStartedPack.
		if (!starterPackAlreadyBought && DateTime.Compare (DateTime.Now, starterPackEndTime) > 0) {
			starterPackMissed = true;
			Save ();
		}

		if (IsStarterPackAvailableToBuy ()) {
			// The purchase hook and the display wait until the merchant has initialized.
			StartCoroutine (CheckInAppMerchantInitialization ());
		} else {
			IsNoteworthy = false;
		}

	}

	private bool IsStarterPackAvailableToBuy () {
		if (starterPackAlreadyBought || starterPackMissed) {
			return false;	// Bought or missed
		}

		// The test is strictly greater than: 11 opened chests qualify and 10 do not. It is only
		// checked when Init runs.
		if (Player.Stats.ChestsOpened > 10) {
			return true;	// Enough.
		}

		return false;	// Not enough
	}

	private IEnumerator CheckInAppMerchantInitialization () {
		// This polls once a second and dereferences Instance directly, so the merchant singleton
		// must already exist.
		while (!InAppMerchant.Instance.IsInitialized ()) {
			yield return new WaitForSeconds (1f);
		}

		InAppMerchant.Instance.StarterPackBoughtEvent += StarterPackBought;

		// Because the deadline is set only once and saved, reopening the game continues the same
		// countdown instead of restarting it.
		if (DateTime.Compare (starterPackEndTime, DateTime.MaxValue) >= 0) {
			// Never seen the pack.
			starterPackEndTime = DateTime.Now.AddMinutes (OfferDurationMinutes);
			Save ();
		}

		goldLabel.text = Utils.GetFormatedAmount (StarterPackGoldAmount);
		gemsLabel.text = Utils.GetFormatedAmount (StarterPackGemsAmount);

		StartCoroutine (TimeRefreshCoroutine ());

		exItem.ToggleExpand (true);
		IsNoteworthy = true;
		if (NoteworthyEvent != null) {
			NoteworthyEvent ();
		}
	}

	private IEnumerator TimeRefreshCoroutine () {
		while (true) {
			// The cast truncates, so 90.7 seconds shows as 90. Once the deadline passes unbought, the
			// offer is missed, as Init marks it.
			if (!starterPackAlreadyBought && DateTime.Compare (DateTime.Now, starterPackEndTime) > 0) {
				starterPackMissed = true;
				Save ();
				exItem.ToggleExpand (false);
				IsNoteworthy = false;
				if (NoteworthyEvent != null) {
					NoteworthyEvent ();
				}
				yield break;
			}
			int remainingSeconds = (int) starterPackEndTime.Subtract (DateTime.Now).TotalSeconds;
			timeLabel.text = Utils.GetFormattedTime_Hours (remainingSeconds);
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Saving the bought flag makes every later Init report the offer as unavailable.
	/// </summary>
	private void StarterPackBought () {
		GrantStarterPack ();
		exItem.ToggleExpand (false);
		starterPackAlreadyBought = true;
		Save ();
		IsNoteworthy = false;
		if (NoteworthyEvent != null) {
			NoteworthyEvent ();
		}
	}

	private void GrantStarterPack () {
		Currency.Gold.Amount += StarterPackGoldAmount;
		Currency.Gems.Amount += StarterPackGemsAmount;

		currencyAudio.Play ();
		buyAudio.Play ();

		Analytics.CustomEvent ("Gold.Source.StarterPack", new Dictionary<string, object> {
			{"Amount", StarterPackGoldAmount}
		});
		Analytics.CustomEvent ("Gems.Source.StarterPack", new Dictionary<string, object> {
			{"Amount", StarterPackGemsAmount}
		});

		// The chest is opened at once and handed to the reward screen, so its contents are granted
		// with the currency.
		Chest chest = ChestFactory.Instance.CreateChest (3, Player.Quests.HighestQuestNumber);		// Magic chest
		chest.OpenChest ();
		OverPanels.ChestRewardScreen.Show (chest);
	}

	public void BuyStarterTapped () {
		InAppMerchant.Instance.BuyProductID (InAppMerchant.StarterPack);
	}



	// Called from Debug. To ease test expired offer.
	public void ReenableMissedStartedPack () {
		// This returns the offer to its never-seen state, so the next eligible Init starts a fresh
		// day-long deadline.
		starterPackAlreadyBought = false;
		starterPackMissed = false;
		starterPackEndTime = DateTime.MaxValue;
		Save ();
	}



	private void Save () {
		Saver.Game.Save (starterPackAlreadyBought, "Shop.StarterPackAlreadyBought");
		Saver.Game.Save (starterPackMissed, "Shop.StarterPackMissed");
		// ToBinary keeps the DateTime Kind, and Load reverses it with FromBinary.
		Saver.Game.Save (starterPackEndTime.ToBinary (), "Shop.StarterPackEndTime");
	}

	/// <summary>
	/// Keys that are missing leave the defaults: not bought, not missed, never shown.
	/// </summary>
	private void Load () {
		if (Saver.Game.Exists ("Shop.StarterPackAlreadyBought")) {
			starterPackAlreadyBought = Saver.Game.Load<bool> ("Shop.StarterPackAlreadyBought");
		}
		if (Saver.Game.Exists ("Shop.StarterPackMissed")) {
			starterPackMissed = Saver.Game.Load<bool> ("Shop.StarterPackMissed");
		}
		if (Saver.Game.Exists ("Shop.StarterPackEndTime")) {
			starterPackEndTime = DateTime.FromBinary (Saver.Game.Load<long> ("Shop.StarterPackEndTime"));
		}
	}

}
