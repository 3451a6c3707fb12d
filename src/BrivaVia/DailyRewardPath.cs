/*
 * Tracks progress along a daily reward path. currentReward is the index of today's reward and
 * lastRewardClaimed is the highest index claimed; both are persisted through the saver. SetNextDay
 * advances one step only after the current reward has been claimed. When the path is cyclic, it
 * wraps back to the start: with length 30, claimed index 29 becomes 30, so ResetPath sets index 0
 * and claimed -1.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace BrivaVia
{
	public class DailyRewardPath : MonoBehaviour
	{
		public bool cyclic;
		public int rewardPathLength = 30;

		/// <summary>
		/// Obscured integers keep the values masked in memory.
		/// </summary>
		private ObscuredInt currentReward = 0;
		/// <summary>
		/// -1 means nothing has been claimed, so IsRewardClaimed(0) starts false.
		/// </summary>
		private ObscuredInt lastRewardClaimed = -1;
		private bool initialized;

		public int CurrentReward
		{
			get
			{
				Initialize();

				return currentReward;
			}

			private set
			{
				// The value is saved and the event raised only on a real change.
				if (currentReward != value)
				{
					currentReward = value;
					Save();
					if (CurrentRewardChangedEvent != null)
						CurrentRewardChangedEvent();
				}
			}
		}

		public bool CurrentRewardClaimed
		{
			get
			{
				// Reading CurrentReward triggers Initialize, so lastRewardClaimed is loaded before
				// the comparison.
				return lastRewardClaimed == CurrentReward;
			}
		}

		public event System.Action CurrentRewardClaimedEvent;
		public event System.Action CurrentRewardChangedEvent;
		

		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				Load();
			}
		}

		public void SetNextDay()
		{
			if (CurrentRewardClaimed)
				CurrentReward++;

			if (cyclic && CurrentReward >= rewardPathLength)
				ResetPath();
		}

		private void ResetPath()
		{
			lastRewardClaimed = -1;
			CurrentReward = 0;
			// The setter saves only when the index changes, so this call also persists the reset
			// of lastRewardClaimed.
			Save();
		}

		public void ClaimCurrentReward()
		{
			if (!CurrentRewardClaimed)
			{
				lastRewardClaimed = CurrentReward;
				Save();
				if (CurrentRewardClaimedEvent != null)
					CurrentRewardClaimedEvent.Invoke();
			}
		}

		public bool IsRewardClaimed(int rewardIndex)
		{
			Initialize();

			return rewardIndex <= lastRewardClaimed;
		}

		public bool IsRewardClaimable(int rewardIndex)
		{
			return rewardIndex == CurrentReward && !IsRewardClaimed(rewardIndex);
		}

		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<int>(CurrentReward, "DailyRewardPath.currentReward");
			Lantelin.Saver.Lantelin.Save<int>(lastRewardClaimed, "DailyRewardPath.lastRewardClaimed");
		}

		private void Load()
		{
			if (Lantelin.Saver.Lantelin.Exists("DailyRewardPath.currentReward"))
			{
				currentReward = Lantelin.Saver.Lantelin.Load<int>("DailyRewardPath.currentReward");
			}

			if (Lantelin.Saver.Lantelin.Exists("DailyRewardPath.lastRewardClaimed"))
			{
				lastRewardClaimed = Lantelin.Saver.Lantelin.Load<int>("DailyRewardPath.lastRewardClaimed");
			}
		}
	}
}
