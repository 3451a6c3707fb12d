/*
 * Exposes the gold and gems Currency objects and maps a CURRENCY_TYPE value to one of them,
 * logging a warning and returning null for any other value.
 */
using UnityEngine;

namespace BrivaVia
{
	public class CurrencyManager : MonoBehaviour 
	{
		public Currency Gold;
		public Currency Gems;

		public enum CURRENCY_TYPE
		{
			GOLD,
			GEMS
		}

		public Currency GetCurrency(CURRENCY_TYPE type)
		{
			switch (type)
			{
			case CURRENCY_TYPE.GOLD:
				return Gold;

			case CURRENCY_TYPE.GEMS:
				return Gems;

			default:
				Debug.LogWarning("Unknown CURRENCY_TYPE: " + type.ToString());
				break;
			}

			return null;
		}
	}
}
