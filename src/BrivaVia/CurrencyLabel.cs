/*
 * Shows the gold or gems balance in a Text. The currency is resolved in Start, the text is
 * refreshed on each CurrencyChanged event, and the handler is unsubscribed on destroy. Gold wins
 * when both flags are set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
	public class CurrencyLabel : MonoBehaviour 
	{
		public Text text;

		private Currency currencyToShow;

		public bool gold;
		public bool gems;

		// Use this for initialization
		void Start () 
		{
			currencyToShow = GetCurrencyToShow();

			currencyToShow.CurrencyChanged += Refresh;
			Refresh();
		}
		
		void OnDestroy() 
		{
			if (currencyToShow != null)
			{
				currencyToShow.CurrencyChanged -= Refresh;
			}
		}

		private Currency GetCurrencyToShow()
		{
			if (gold)
			{
				return Lantelin.Currency.Gold;
			}
			else if (gems)
			{
				return Lantelin.Currency.Gems;
			}

			return null;
		}

		private void Refresh()
		{
			text.text = Lantelin.Utils.GetFormatedAmount(currencyToShow.Amount);
		}
	}
}
