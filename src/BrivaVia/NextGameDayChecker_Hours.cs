/*
 * Splits each calendar day into fixed blocks of gameDayHours and reports whether the current time
 * has passed the stored boundary. SetCheckAtNow acts only once that boundary has passed: it sets
 * the next boundary to the end of the current block and saves it per GameObject name.
 */
using UnityEngine;
using System;

namespace BrivaVia
{
	public class NextGameDayChecker_Hours : MonoBehaviour 
	{
		public int gameDayHours = 8;

		private DateTime nextGameDay;

		private bool initialized;

		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				// Default before Load: the start of the current block, so with nothing stored the
				// check is already due.
				nextGameDay = GetLatestGameDayStart();
				Load();
			}
		}

		public bool IsNextGameDay()
		{
			Initialize();

			return DateTime.Compare(DateTime.Now, nextGameDay) > 0;
		}

		public void SetCheckAtNow()
		{
			if (IsNextGameDay())
			{
				nextGameDay = GetLatestGameDayStart().Add(new TimeSpan(gameDayHours, 0, 0));
				Save();
			}
		}

		private DateTime GetLatestGameDayStart()
		{
			// gameDayHours must be positive and should divide 24; a value of 5 leaves a remainder
			// of 4 and triggers this warning.
			if ((24 % gameDayHours) != 0)
			{
				Debug.LogWarning("GameDay length (" + gameDayHours + "h) is not whole fraction of a day(24h). Game days will not be calculated properly!");
			}

			DateTime now = DateTime.Now;
			// Integer division floors to the block start: with gameDayHours 8 and a time of 13:25,
			// 13/8 is 1, giving 08:00, and SetCheckAtNow then stores 16:00.
			int gameDayHourStart = (now.Hour / gameDayHours) * gameDayHours;

			return new DateTime(now.Year, now.Month, now.Day, gameDayHourStart, 0, 0);
		}

		public int GetSecondToNextGameDay()
		{
			if (IsNextGameDay())
			{
				return 0;
			}

			// Whole seconds until the boundary, with any fraction truncated.
			return (int)nextGameDay.Subtract(DateTime.Now).TotalSeconds;
		}

		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<long>(nextGameDay.ToBinary(), "NextGameDayChecker_Hours." + gameObject.name + ".nextGameDay");
		}

		private void Load()
		{
			string tag = "NextGameDayChecker_Hours." + gameObject.name + ".nextGameDay";
			if (Lantelin.Saver.Lantelin.Exists(tag))
			{
				nextGameDay = DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(tag));
			}
		}
	}
}
