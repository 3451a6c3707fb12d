/*
 * Shows the new-game or message panel when the social server reports a detection, fills it from
 * the downloaded data, and turns the player's choice into link opening, resolution and rewards.
 * Start subscribes to the server's two detection events and OnDestroy unsubscribes. Each handler
 * hides the other panel without notifying, so only one panel is visible at a time. Link and got-it
 * taps mark the entry resolved. Cancel taps only hide the panel, so the entry can reappear on a
 * later check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
	public class SocialPanel : MonoBehaviour {

		public GameObject gamePanel;
		public Image gameIcon;
		public Text gameName;
		public Text gameDescription;
		public Text gameLinkButtonText;
		public GameObject gameLinkRewardGO;
		public Text gameLinkRewardText;
		public GameObject messagePanel;
		public Text messageSubject;
		public Text messageBody;
		public GameObject messageLinkButton;
		public Text messageLinkButtonText;
		public GameObject messageLinkButtonReward;
		public Text messageLinkButtonRewardPrice;
		public GameObject messageGotItButton;
		public GameObject messageGotItButtonReward;
		public Text messageGotItButtonRewardPrice;
		public GameObject messageCancelButton;
		/// <summary>
		/// The reward shown and paid is rewardTier times this value; for example, tier 2 with the
		/// default 30 gives 60.
		/// </summary>
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardMultiplier = 30;

		/// <summary>
		/// Receives the computed reward amount when a resolved entry has useReward set.
		/// </summary>
		public IntEvent OnReward;
		public UnityEngine.Events.UnityEvent OnSocialPanelShown;
		public UnityEngine.Events.UnityEvent OnSocialPanelHidden;

		#region initialization

		private void Start(){
			Lantelin.Social.Server.NewGameDetected += HandleNewGameDetected;
			Lantelin.Social.Server.NewMessageDetected += HandleNewMessageDetected;
		}

		private void OnDestroy(){
			if (Lantelin.Social != null) {
				if (Lantelin.Social.Server != null) {
					Lantelin.Social.Server.NewGameDetected -= HandleNewGameDetected;
					Lantelin.Social.Server.NewMessageDetected -= HandleNewMessageDetected;
				}
			}
		}

		#endregion

		#region Handle Detections
		private void HandleNewGameDetected(){
			ShowNewGame ();
			// Passing false hides the message panel without raising OnSocialPanelHidden, since the
			// panel as a whole is being shown.
			HideMessage (false);

			if (OnSocialPanelShown != null) {
				OnSocialPanelShown.Invoke ();
			}
		}

		private void HandleNewMessageDetected(){
			HideNewGame (false);
			ShowMessage ();

			if (OnSocialPanelShown != null) {
				OnSocialPanelShown.Invoke ();
			}
		}
		#endregion


		#region New Game
		private void ShowNewGame(){
			
			// This relies on NewGame having downloaded iconTexture before raising its event. The
			// sprite covers the whole texture with a centred pivot.
			Texture2D tex = Lantelin.Social.Server.NewGame.Data.iconTexture;
			gameIcon.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));

			gameName.text = Lantelin.Social.Server.NewGame.Data.name;
			gameDescription.text = Lantelin.Social.Server.NewGame.Data.description;
			gameLinkButtonText.text = Lantelin.Social.Server.NewGame.Data.link_title;

			gameLinkRewardText.text = string.Empty+(Lantelin.Social.Server.NewGame.Data.rewardTier * rewardMultiplier);
			gameLinkRewardGO.SetActive(Lantelin.Social.Server.NewGame.Data.useReward);

			gamePanel.SetActive (true);
		}

		private void HideNewGame(bool notify = true){
			gamePanel.SetActive (false);

			if (notify && OnSocialPanelHidden != null) {
				OnSocialPanelHidden.Invoke ();
			}
		}

		public void NewGameLinkTapped(){
			Lantelin.Social.Server.NewGame.OpenNewGameLink ();
			Lantelin.Social.Server.NewGame.SetCurrentNewGameAsResolved ();
			HideNewGame ();
			if (Lantelin.Social.Server.NewGame.Data.useReward && OnReward != null) {
				OnReward.Invoke(Lantelin.Social.Server.NewGame.Data.rewardTier * rewardMultiplier);
			}
		}

		public void NewGameCancelTapped(){
			HideNewGame ();
		}
		#endregion


		#region Message
		private void ShowMessage(){
			Messenger.MessageData data = Lantelin.Social.Server.MessageReceiver.CurrentMessenger.Data;

			messageSubject.text = data.subject;
			messageBody.text = data.body;

			// A linked message shows a link button plus cancel. Any other message shows only
			// got-it, so it can be dismissed only by resolving it.
			if (data.useLink) {
				messageLinkButton.SetActive (true);
				messageGotItButton.SetActive (false);
				messageCancelButton.SetActive (true);

				messageLinkButtonText.text = data.link_title;
				messageLinkButtonReward.SetActive(data.useReward);
				messageLinkButtonRewardPrice.text = string.Empty+(data.rewardTier * rewardMultiplier);
			} else {
				messageLinkButton.SetActive (false);
				messageGotItButton.SetActive (true);
				messageCancelButton.SetActive (false);

				messageGotItButtonReward.SetActive(data.useReward);
				messageGotItButtonRewardPrice.text = string.Empty+(data.rewardTier * rewardMultiplier);
			}

			messagePanel.SetActive (true);
		}
		
		private void HideMessage(bool notify = true){
			messagePanel.SetActive (false);

			if (notify && OnSocialPanelHidden != null) {
				OnSocialPanelHidden.Invoke ();
			}
		}

		/// <summary>
		/// Resolution happens first and applies whether or not a link opens; a message with useLink
		/// false only resolves, hides and rewards.
		/// </summary>
		public void MessageLinkTapped(){
			Lantelin.Social.Server.MessageReceiver.CurrentMessenger.SetCurrentMessageAsResolved();

			HideMessage ();

			if (Lantelin.Social.Server.MessageReceiver.CurrentMessenger.Data.useLink) {
				Lantelin.Social.Server.MessageReceiver.CurrentMessenger.OpenMessageLink ();
			}

			if (Lantelin.Social.Server.MessageReceiver.CurrentMessenger.Data.useReward && OnReward != null) {
				OnReward.Invoke(Lantelin.Social.Server.MessageReceiver.CurrentMessenger.Data.rewardTier * rewardMultiplier);
			}
		}
		
		/// <summary>
		/// Got-it shares the link path, so with useLink false it resolves and rewards without
		/// opening anything.
		/// </summary>
		public void MessageGotItTapped(){
			MessageLinkTapped ();
		}
		
		public void MessageCancelTapped(){
			HideMessage ();
		}
		#endregion
	}

	/// <summary>
	/// Marked Serializable so the int-parameter event can be assigned in the Unity inspector.
	/// </summary>
	[System.Serializable]
	public class IntEvent : UnityEngine.Events.UnityEvent<int>{
	}
}
