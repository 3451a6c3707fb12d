/*
 * Tracks a persisted, regenerating energy pool for one GameObject name. First access or Start
 * loads the stored amount and attaches a named replenish timer, reusing one already registered
 * under the same name. Each timer firing adds energy up to MaxAmount. Every change is saved,
 * starts the timer while energy is below the cap, stops it at the cap and raises EnergyChanged.
 */
using UnityEngine;

namespace BrivaVia
{
	public class Energy : MonoBehaviour 
	{
		public int MaxAmount = 5;
		public int startingAmount = 5;

		private int currentAmount;

		public TimerSpan replenishDuration;
		private TimerAction replenishAction;

		private bool initialized = false;

		public int CurrentAmount
		{
			get
			{
				Initialize();
				return currentAmount;
			}
			set
			{
				Initialize();
				int amount = Mathf.Max(0, value);

				if (currentAmount != amount)
				{
					currentAmount = amount;

					Save();

					// Keeps the timer running exactly while energy is below the cap, so spending
					// from full restarts regeneration and refilling stops it.
					if (currentAmount < MaxAmount && !Lantelin.Timer.IsTimerRunning(replenishAction))
					{
						Lantelin.Timer.StartTimer(replenishAction);
					}

					if (currentAmount >= MaxAmount && Lantelin.Timer.IsTimerRunning(replenishAction))
					{
						Lantelin.Timer.StopTimer(replenishAction);
					}

					if (EnergyChanged != null)
					{
						EnergyChanged();
					}
				}
			}
		}

		public event System.Action EnergyChanged;

		private void Initialize()
		{
			if (!initialized)
			{
				Load();

				// An existing timer keeps its own running state; only a freshly registered one is
				// started here, and only when the loaded amount is below the cap.
				if (Lantelin.Timer.ExistsTimer("Energy." + gameObject.name))
				{
					replenishAction = Lantelin.Timer.GetTimer("Energy." + gameObject.name);
				}
				else
				{
					replenishAction = Lantelin.Timer.RegisterTimer("Energy." + gameObject.name, replenishDuration);

					if (currentAmount < MaxAmount)
					{
						Lantelin.Timer.StartTimer(replenishAction);
					}
				}

				replenishAction.ActionReady += EnergyReplenished;

				initialized = true;
			}
		}

		public int SecondsToReplenish
		{
			get
			{
				Initialize();

				if (replenishAction.IsRunning)
				{
					return replenishAction.GetRemainingSecondsToAction();
				}

				// -1 signals that no replenishment is pending.
				return -1;
			}
		}

		void Start()
		{
			Initialize();
		}

		private void EnergyReplenished(int readyCount)
		{
			// readyCount is capped to the missing amount: with MaxAmount 5, current 3 and
			// readyCount 4, only 2 are added, reaching 5 and stopping the timer.
			int amount = Mathf.Min(readyCount, MaxAmount - CurrentAmount);
			CurrentAmount += amount;
		}

		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<int>(CurrentAmount, "Energy." + gameObject.name + ".currentAmount");
		}

		private void Load()
		{
			string tag = "Energy." + gameObject.name + ".currentAmount";
			if (Lantelin.Saver.Lantelin.Exists(tag))
			{
				currentAmount = Lantelin.Saver.Lantelin.Load<int>(tag);
			}
			else
			{
				currentAmount = startingAmount;
			}
		}
	}
}
