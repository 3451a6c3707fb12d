/*
 * Holds the food Energy component for other components to reach.
 */
using UnityEngine;

namespace BrivaVia
{
	public class EnergyManager : MonoBehaviour 
	{
		public Energy Food;
	}
}
