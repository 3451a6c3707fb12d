/*
 * Once per second, shows the time left until the next food energy point, formatted in minutes, or
 * MAX when energy is full.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace BrivaVia
{
	public class EnergyTimeLabel : MonoBehaviour 
	{
		public Text text;

		private Energy energyToShow;
		private bool done;

		public bool food = true;

		// Use this for initialization
		void Start () 
		{
			done = false;
			energyToShow = GetEnergyToShow();

			StartCoroutine(RefreshCoroutine());
		}
		
		void OnDestroy() 
		{
			// Ends the refresh loop at its next wake-up.
			done = true;
		}

		private Energy GetEnergyToShow()
		{
			if (food)
			{
				return Lantelin.Energy.Food;
			}

			return null;
		}

		/// <summary>
		/// Polls instead of subscribing to events, since the countdown changes every second even
		/// when the amount does not.
		/// </summary>
		private IEnumerator RefreshCoroutine()
		{
			while (!done)
			{
				if (energyToShow.CurrentAmount < energyToShow.MaxAmount)
				{
					text.text = Lantelin.Utils.GetFormattedTime_Minutes(energyToShow.SecondsToReplenish);
				}
				else
				{
					text.text = "MAX";
				}

				yield return new WaitForSeconds(1f);
			}
		}
	}
}
