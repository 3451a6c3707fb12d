/*
 * Answers whether at least an hour has passed since the last recorded check, persisting the check
 * time per GameObject name as a DateTime binary value. The stored time is loaded lazily on the
 * first query; with nothing stored it stays DateTime.MinValue. SetCheckAtNow records the current
 * time and saves it at once.
 */
using UnityEngine;
using System;

namespace BrivaVia
{
	public class NextHourChecker : MonoBehaviour 
	{
		private bool initialized;

		private DateTime lastCheck = DateTime.MinValue;

		private void Initialize()
		{
			if (!initialized)
			{
				Load();

				initialized = true;
			}
		}

		public bool IsNextHour()
		{
			Initialize();
			
			return Lantelin.Utils.IsAtLeastNextHour(DateTime.Now, lastCheck);
		}

		public void SetCheckAtNow()
		{
			lastCheck = DateTime.Now;
			Save();
		}

		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<long>(lastCheck.ToBinary(), "NextTimeChecker.Hour." + gameObject.name + ".lastCheck");
		}

		private void Load()
		{
			string tag = "NextTimeChecker.Hour." + gameObject.name + ".lastCheck";
			if (Lantelin.Saver.Lantelin.Exists(tag))
			{
				lastCheck = DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(tag));
			}
		}
	}
}
