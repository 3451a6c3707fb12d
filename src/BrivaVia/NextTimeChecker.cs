/*
 * Holds the game-day checkers for the sign-up reward path and for the shop refresh.
 */
using UnityEngine;

namespace BrivaVia
{
	public class NextTimeChecker : MonoBehaviour 
	{
		public NextGameDayChecker_Hours SignUp_RewardPath_Hours;
		public NextGameDayChecker_Hours ShopRefresh_Hours;
	}
}
