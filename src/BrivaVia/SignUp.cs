/*
 * Holds the inspector reference to the daily reward path.
 */
using UnityEngine;

namespace BrivaVia
{
	public class SignUp : MonoBehaviour
	{
		public DailyRewardPath DailyRewardPath;
	}
}
