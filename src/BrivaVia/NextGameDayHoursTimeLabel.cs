/*
 * While enabled, rewrites the label each second with the time left until the shop-refresh game
 * day, formatted in hours. Disabling sets done so the loop ends, and re-enabling starts a fresh
 * loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace BrivaVia
{
	public class NextGameDayHoursTimeLabel : MonoBehaviour 
	{
		public Text text;

		private NextGameDayChecker_Hours gameDayToShow;
		private bool done;

		public bool shopRefresh;

		void OnEnable () 
		{
			done = false;
			gameDayToShow = GetGameDayToShow();

			if (gameDayToShow != null)
			{
				StartCoroutine(RefreshCoroutine());
			}
		}

		void OnDisable()
		{
			done = true;
		}

		private NextGameDayChecker_Hours GetGameDayToShow()
		{
			if (shopRefresh)
			{
				return Lantelin.NextTimeChecker.ShopRefresh_Hours;
			}

			return null;
		}

		private IEnumerator RefreshCoroutine()
		{
			while (!done)
			{
				text.text = Lantelin.Utils.GetFormattedTime_Hours(gameDayToShow.GetSecondToNextGameDay());

				yield return new WaitForSeconds(1f);
			}
		}
	}
}
