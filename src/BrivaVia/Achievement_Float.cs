/*
 * Describes a tiered achievement driven by one float stat that all tiers share. Each tier sets its
 * own limit, name, icon and reward, and the base class's CurrentTier picks which tier is read.
 * Progress is the stat's Overall total measured against the current tier's limit, so moving to a
 * higher tier raises the target without resetting the stat.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace BrivaVia
{
	public class Achievement_Float : AbstractAchievement 
	{
		public Stat_Float sourceStat;
		public Tier_Float[] tiers;

		private Tier_Float CurrentTierClass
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
				return CurrentTierClass.limit;
			}
		}

		/// <summary>
		/// Inclusive check: with limit 1000, an Overall of 999.5 is incomplete and exactly 1000
		/// completes the tier.
		/// </summary>
		public override bool Completed
		{
			get
			{
				return sourceStat.Overall >= CurrentTierClass.limit;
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
	public class Tier_Float
	{
		public string name = "Achievement Name";
		public string description = "Achievement description";
		public Sprite icon;

		public ObscuredFloat limit = 1000f;

		public Currency rewardCurrency;
		public ObscuredInt rewardAmount = 10;
	}
}
