/*
 * Shows the food energy as current over maximum, such as 3/5. The text is refreshed on each
 * EnergyChanged event, and the handler is unsubscribed when the label is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
	public class EnergyLabel : MonoBehaviour 
	{
		public Text text;

		private Energy energyToShow;

		public bool food = true;

		// Use this for initialization
		void Start () 
		{
			energyToShow = GetEnergyToShow();

			energyToShow.EnergyChanged += Refresh;
			Refresh();
		}
		
		void OnDestroy() 
		{
			if (energyToShow != null)
			{
				energyToShow.EnergyChanged -= Refresh;
			}
		}

		/// <summary>
		/// Returns null when food is unset.
		/// </summary>
		private Energy GetEnergyToShow()
		{
			if (food)
			{
				return Lantelin.Energy.Food;
			}

			return null;
		}

		private void Refresh()
		{
			text.text = energyToShow.CurrentAmount + "/" + energyToShow.MaxAmount;
		}
	}
}
