/*
 * Drives the code-entry panel. Start subscribes to the result events of the code redeemer reached
 * through Lantelin.Social.Server, RedeemTapped sends the typed code off for an asynchronous check,
 * and the two handlers show the outcome text. For a redeemable code, the handler shows the code's
 * description, raises OnCodeReward with its reward type and amount, then marks the code redeemed.
 * After each tap the button stays disabled for two seconds, and then the input is cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using System.Collections;

namespace BrivaVia
{
	[Serializable]
	public class IntIntEvent : UnityEvent<int, int>
	{

	}

	public class CodeRedeemerPanel : MonoBehaviour
	{
		public GameObject panel;
		public GameObject redeeemResultGO;
		public Text redeeemResultText;
		public Button redeemButton;
		public InputField codeInput;
		public IntIntEvent OnCodeReward;

		public event System.Action DevModeToggled;

		// Use this for initialization
		void Start()
		{
			Lantelin.Social.Server.CodeRedeemer.CodeRedeemable += HandleCodeRedeemable;
			Lantelin.Social.Server.CodeRedeemer.CodeNonredeemable += HandleCodeNonredeemable;
		}

		private void OnDestroy()
		{
			// Lantelin.Social returns null when no Lantelin object can be found, so the guard
			// skips unsubscribing in that case.
			if (Lantelin.Social != null && Lantelin.Social.Server != null)
			{
				Lantelin.Social.Server.CodeRedeemer.CodeRedeemable -= HandleCodeRedeemable;
				Lantelin.Social.Server.CodeRedeemer.CodeNonredeemable -= HandleCodeNonredeemable;
			}
		}

		public void Show()
		{
			codeInput.text = string.Empty;
			RefreshRedeemer(string.Empty);
			panel.SetActive(true);
		}

		public void Hide()
		{
			HideRedeemResult();
			panel.SetActive(false);
		}

		public void ShowRedeemResult(string text)
		{
			redeeemResultText.text = text;
			redeeemResultGO.SetActive(true);
		}

		public void HideRedeemResult()
		{
			redeeemResultGO.SetActive(false);
		}

		public void RedeemTapped()
		{
			DisableRedeemButtonForAwhile();
			// The check only starts here; its result arrives later through HandleCodeRedeemable or
			// HandleCodeNonredeemable.
			Lantelin.Social.Server.CodeRedeemer.CheckCode(codeInput.text);

			//					Има какво да се провери за развойни цели
			if (codeInput.text.Equals("devxxx"))
			{
				if (DevModeToggled != null)
					DevModeToggled();
			}
		}

		/// <summary>
		/// The button is enabled only for a non-empty code.
		/// </summary>
		public void RefreshRedeemer(string code)
		{
			redeemButton.interactable = !string.IsNullOrEmpty(code);
		}

		private void HandleCodeRedeemable(string code)
		{
			// The reward is granted and the code marked redeemed only when OnCodeReward is
			// assigned; otherwise a redeemable code shows nothing.
			if (OnCodeReward != null)
			{
				// GetCodeData matches the code case-insensitively against the downloaded list.
				CodeRedeemer.RedeemableCodeData data = Lantelin.Social.Server.CodeRedeemer.GetCodeData(code);
				ShowRedeemResult("Success! " + data.description);
				OnCodeReward.Invoke(data.rewardType, data.rewardAmount);
				//							Маркира кода като използван
				Lantelin.Social.Server.CodeRedeemer.SetCodeRedeemed(code);
			}
		}

		private void HandleCodeNonredeemable(string code, string errorMessage)
		{
			ShowRedeemResult(errorMessage);
		}
		
		private void DisableRedeemButtonForAwhile()
		{
			StartCoroutine(DisableRedeemButtonForAwhileCoroutine());
		}

		private IEnumerator DisableRedeemButtonForAwhileCoroutine()
		{
			redeemButton.interactable = false;
			// After the wait, RefreshRedeemer receives an empty string, so the button stays
			// non-interactive until a code is entered again.
			yield return new WaitForSeconds(2);
			codeInput.text = string.Empty;
			RefreshRedeemer(string.Empty);
		}
	}
}
