/*
 * Acts as a scene-wide access point. A single Lantelin object holds inspector-assigned manager
 * references, and static properties expose them. Instance finds that object lazily with
 * FindObjectOfType and caches it. Every accessor returns null when no such object exists.
 */
using UnityEngine;

namespace BrivaVia
{
	public class Lantelin : MonoBehaviour
	{
		public LantelinUtils utils;
		public SaverManager saver;
		public Timer timer;
		public CurrencyManager currency;
		public EnergyManager energy;
		public SignUp signUp;
		public NextTimeChecker nextTimeChecker;
		public RateMe rateMe;
		public StatsManager stats;
		public SocialManager social;
		public AchievementManager achievements;

		/// <summary>
		/// Cache for Instance; it is cleared in OnDestroy.
		/// </summary>
		private static Lantelin instance = null;

		public static event System.Action<bool> IsBusy;
		/// <summary>
		/// Lets any code tell IsBusy subscribers that work has started (true) or ended (false); the
		/// call does nothing when there are none.
		/// </summary>
		public static void TriggerIsBusy(bool isBusy)
		{
			if (IsBusy != null)
				IsBusy(isBusy);
		}

		private static Lantelin Instance
		{
			get
			{
				if (instance == null)
				{
					// The search repeats on each access while no object is found, because null is
					// not cached as a result.
					instance = FindObjectOfType<Lantelin>();
				}
				return instance;
			}
		}

		private void OnDestroy()
		{
			// Lets a later access search for a new Lantelin object instead of using the destroyed
			// one.
			instance = null;
		}

		#region instances
		public static LantelinUtils Utils
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.utils;
			}
		}

		public static SaverManager Saver
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.saver;
			}
		}

		public static Timer Timer
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.timer;
			}
		}

		public static CurrencyManager Currency
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.currency;
			}
		}

		public static EnergyManager Energy
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.energy;
			}
		}

		public static SignUp SignUp
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.signUp;
			}
		}

		public static NextTimeChecker NextTimeChecker
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.nextTimeChecker;
			}
		}

		public static RateMe RateMe
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.rateMe;
			}
		}

		public static StatsManager Stats
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.stats;
			}
		}

		public static SocialManager Social
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.social;
			}
		}

		public static AchievementManager Achievements
		{
			get
			{
				if (Instance == null)
					return null;

				return Instance.achievements;
			}
		}
		#endregion
	}
}
