/*
 * Describes a tiered yes/no achievement. Every text, icon and reward value is read from the tier
 * at the base class's CurrentTier index. Completion is that tier's own Stat_Bool Overall flag, so
 * each tier can track a different condition.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace BrivaVia
{
	public class Achievement_Bool : AbstractAchievement 
	{
		public Tier_Bool[] tiers;

		private Tier_Bool CurrentTierClass
		{
			get
			{
				return tiers[CurrentTier];
			}
		}

		/// <summary>
		/// Highest valid index into tiers; an empty array gives -1, and any CurrentTier outside
		/// 0..MaxTier makes every tier-backed getter throw IndexOutOfRangeException.
		/// </summary>
		public override int MaxTier
		{
			get
			{
				return tiers.Length - 1;
			}
		}

		/// <summary>
		/// Reports no progress bar, so the fixed 0-of-1 values below only satisfy the progress
		/// contract.
		/// </summary>
		public override bool HasProgress
		{
			get
			{
				return false;
			}
		}

		public override float CurrentProgress
		{
			get
			{
				return 0f;
			}
		}

		public override float MaxProgress
		{
			get
			{
				return 1f;
			}
		}

		public override bool Completed
		{
			get
			{
				return CurrentTierClass.boolStat.Overall;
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
	public class Tier_Bool
	{
		public string name = "Achievement Name";
		public string description = "Achievement description";
		public Sprite icon;
		public Stat_Bool boolStat;

		public Currency rewardCurrency;
		public ObscuredInt rewardAmount = 10;
	}
}
