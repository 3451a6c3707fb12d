/*
 * Describes a tiered achievement driven by one integer stat that all tiers share. The base class's
 * CurrentTier selects the tier whose limit, texts, icon and reward are reported. Progress is the
 * stat's Overall total against that tier's limit, so later tiers simply need a larger total.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace BrivaVia
{
	public class Achievement_Int : AbstractAchievement 
	{
		public Stat_Int sourceStat;
		public Tier_Int[] tiers;

		private Tier_Int CurrentTierClass
		{
			get
			{
				return tiers[CurrentTier];
			}
		}

		/// <summary>
		/// Highest valid index into tiers; it is -1 when the array is empty.
		/// </summary>
		public override int MaxTier
		{
			get
			{
				return tiers.Length - 1;
			}
		}

		public override bool HasProgress
		{
			get
			{
				return true;
			}
		}

		public override float CurrentProgress
		{
			get
			{
				return sourceStat.Overall;
			}
		}

		public override float MaxProgress
		{
			get
			{
				// The ObscuredInt limit is converted to a plain int and then widened to float for
				// the shared progress contract, so limit 250 reports 250f.
				return (int)CurrentTierClass.limit;
			}
		}

		public override bool Completed
		{
			get
			{
				// Inclusive comparison on plain ints: an Overall of 1000 against limit 1000
				// completes the tier.
				return sourceStat.Overall >= (int)CurrentTierClass.limit;
			}
		}

		public override string Name
		{
			get
			{
				return CurrentTierClass.name;
			}
		}

		public override string Description
		{
			get
			{
				return CurrentTierClass.description;
			}
		}

		public override Sprite Icon
		{
			get
			{
				return CurrentTierClass.icon;
			}
		}

		public override Currency RewardCurrency
		{
			get
			{
				return CurrentTierClass.rewardCurrency;
			}
		}

		public override int RewardAmount
		{
			get
			{
				return CurrentTierClass.rewardAmount;
			}
		}
	}

	[System.Serializable]
	public class Tier_Int
	{
		public string name = "Achievement Name";
		public string description = "Achievement description";
		public Sprite icon;

		public ObscuredInt limit = 1000;

		public Currency rewardCurrency;
		public ObscuredInt rewardAmount = 10;
	}
}
