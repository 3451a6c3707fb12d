/*
 * Keeps a reward path that advances by itself. On first access, after loading, it moves one step
 * if the current reward is claimed and the shared SignUp_RewardPath_Hours checker reports a new
 * game day. Claiming a reward stamps that checker with the current time. Save keys differ from
 * DailyRewardPath's, so the two paths never overwrite each other.
 */
using UnityEngine;

namespace BrivaVia
{
	public class RewardPath : MonoBehaviour
	{
		public int rewardPathLength = 30;
		public bool cyclic;

		private int currentReward = 0;
		private int lastRewardClaimed = -1;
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
				if (currentReward != value)
				{
					currentReward = value;
					Save();
					if (CurrentRewardChangedEvent != null)
						CurrentRewardChangedEvent();
				}
			}
		}

		private bool CurrentRewardClaimed
		{
			get
			{
				Initialize();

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
				// Runs once per object lifetime, so at most one step is taken per load.
				CheckNextReward();
			}
		}

		private void Start()
		{
			Initialize();
		}

		private void ResetPath()
		{
			lastRewardClaimed = -1;
			CurrentReward = 0;
			// After a reset, lastRewardClaimed is -1 and the current reward is 0, so this check
			// cannot advance again.
			CheckNextReward();
			Save();
		}

		private void CheckNextReward()
		{
			// The game-day query runs only when the current reward has been claimed.
			if (CurrentRewardClaimed && Lantelin.NextTimeChecker.SignUp_RewardPath_Hours.IsNextGameDay())
			{
				CurrentReward++;
				if (cyclic && CurrentReward >= rewardPathLength)
					ResetPath();
			}
		}

		public void ClaimCurrentReward()
		{
			if (!CurrentRewardClaimed)
			{
				// Stamping the checker here makes the next advance wait for the next game day
				// counted from this claim.
				Lantelin.NextTimeChecker.SignUp_RewardPath_Hours.SetCheckAtNow();
				lastRewardClaimed = CurrentReward;
				Save();
				if (CurrentRewardClaimedEvent != null)
					CurrentRewardClaimedEvent();
			}
		}

		public bool IsRewardClaimed(int rewardIndex)
		{
			Initialize();

			return rewardIndex <= lastRewardClaimed;
		}

		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<int>(CurrentReward, "SignUp.RewardPath.currentReward");
			Lantelin.Saver.Lantelin.Save<int>(lastRewardClaimed, "SignUp.RewardPath.lastRewardClaimed");
		}

		private void Load()
		{
			if (Lantelin.Saver.Lantelin.Exists("SignUp.RewardPath.currentReward"))
			{
				currentReward = Lantelin.Saver.Lantelin.Load<int>("SignUp.RewardPath.currentReward");
			}

			if (Lantelin.Saver.Lantelin.Exists("SignUp.RewardPath.lastRewardClaimed"))
			{
				lastRewardClaimed = Lantelin.Saver.Lantelin.Load<int>("SignUp.RewardPath.lastRewardClaimed");
			}
		}
	}
}
