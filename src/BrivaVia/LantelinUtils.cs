/*
 * Provides formatting helpers for countdowns and amounts, plus date comparisons. The IsAtLeastNext
 * methods compare calendar fields from year downward. ElapsedAtLeastXHours measures real elapsed
 * time instead.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
	public class LantelinUtils : MonoBehaviour
	{
		/// <summary>
		/// Shown instead of a time when the given seconds are negative.
		/// </summary>
		private string timeNone = "--:--";

		//Time
		public string GetFormattedTime(int seconds)
		{
			if (seconds < 0)
				return timeNone;

			// Example: 90061 seconds is 1 day, 1 hour, 1 minute and 1 second, giving
			// "01:01:01:01"; 3725 seconds gives "01:02:05".
			TimeSpan t = new TimeSpan(0, 0, seconds);

			if (t.Days > 0)
				return string.Format("{0:00}:{1:00}:{2:00}:{3:00}", t.Days, t.Hours, t.Minutes, t.Seconds);
			else
				return string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
		}

		public string GetFormattedTime_Hours(int seconds)
		{
			if (seconds < 0)
				return timeNone;

			TimeSpan t = new TimeSpan(0, 0, seconds);

			// Folds days into hours, so 90061 seconds gives "25:01:01".
			return string.Format("{0:00}:{1:00}:{2:00}", t.Days * 24 + t.Hours, t.Minutes, t.Seconds);
		}

		public string GetFormattedTime_Minutes(int seconds)
		{
			if (seconds < 0)
				return timeNone;

			TimeSpan t = new TimeSpan(0, 0, seconds);

			// Folds days and hours into minutes, so 3725 seconds gives "62:05".
			return string.Format("{0:00}:{1:00}", t.Days * 24 * 60 + t.Hours * 60 + t.Minutes, t.Seconds);
		}

		/// <summary>
		/// The result is true only when futureEvent falls in a later calendar month. For example,
		/// 31 January 23:59 to 1 February 00:00 is true, a December to a January of the following
		/// year is true through the year check, and the same month is false.
		/// </summary>
		public bool IsAtLeastNextMonth(DateTime futureEvent, DateTime pastEvent)
		{
			if (pastEvent.Year < futureEvent.Year)
			{
				return true;
			}
			else if (pastEvent.Year > futureEvent.Year)
			{
				return false;
			}
			else
			{
				if (pastEvent.Month < futureEvent.Month)
				{
					return true;
				}
				else if (pastEvent.Month > futureEvent.Month)
				{
					return false;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Compares calendar days rather than elapsed time: 23:59 to 00:01 the next day is true
		/// after two minutes, while 00:00 to 23:59 on the same day is false. Equal dates give
		/// false.
		/// </summary>
		public bool IsAtLeastNextDay(DateTime futureEvent, DateTime pastEvent)
		{
			if (pastEvent.Year < futureEvent.Year)
			{
				return true;
			}
			else if (pastEvent.Year > futureEvent.Year)
			{
				return false;
			}
			else
			{
				if (pastEvent.Month < futureEvent.Month)
				{
					return true;
				}
				else if (pastEvent.Month > futureEvent.Month)
				{
					return false;
				}
				else
				{
					if (pastEvent.Day < futureEvent.Day)
					{
						return true;
					}
					else if (pastEvent.Day > futureEvent.Day)
					{
						return false;
					}
					else
					{
						return false;
					}
				}
			}
		}

		/// <summary>
		/// The comparison works the same way down to the hour, so 10:59 to 11:00 is true.
		/// </summary>
		public bool IsAtLeastNextHour(DateTime futureEvent, DateTime pastEvent)
		{
			if (pastEvent.Year < futureEvent.Year)
			{
				return true;
			}
			else if (pastEvent.Year > futureEvent.Year)
			{
				return false;
			}
			else
			{
				if (pastEvent.Month < futureEvent.Month)
				{
					return true;
				}
				else if (pastEvent.Month > futureEvent.Month)
				{
					return false;
				}
				else
				{
					if (pastEvent.Day < futureEvent.Day)
					{
						return true;
					}
					else if (pastEvent.Day > futureEvent.Day)
					{
						return false;
					}
					else
					{
						if (pastEvent.Hour < futureEvent.Hour)
						{
							return true;
						}
						else if (pastEvent.Hour > futureEvent.Hour)
						{
							return false;
						}
						else
						{
							return false;
						}
					}
				}
			}
		}

		/// <summary>
		/// The comparison works the same way down to the minute; seconds are ignored.
		/// </summary>
		public bool IsAtLeastNextMinute(DateTime futureEvent, DateTime pastEvent)
		{
			if (pastEvent.Year < futureEvent.Year)
			{
				return true;
			}
			else if (pastEvent.Year > futureEvent.Year)
			{
				return false;
			}
			else
			{
				if (pastEvent.Month < futureEvent.Month)
				{
					return true;
				}
				else if (pastEvent.Month > futureEvent.Month)
				{
					return false;
				}
				else
				{
					if (pastEvent.Day < futureEvent.Day)
					{
						return true;
					}
					else if (pastEvent.Day > futureEvent.Day)
					{
						return false;
					}
					else
					{
						if (pastEvent.Hour < futureEvent.Hour)
						{
							return true;
						}
						else if (pastEvent.Hour > futureEvent.Hour)
						{
							return false;
						}
						else
						{
							if (pastEvent.Minute < futureEvent.Minute)
							{
								return true;
							}
							else if (pastEvent.Minute > futureEvent.Minute)
							{
								return false;
							}
							else
							{
								return false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the real elapsed span: 23:00 to 01:00 the next day is 2 hours, so hoursElapsed 24
		/// gives false. If pastEvent is later, the span is negative.
		/// </summary>
		public bool ElapsedAtLeastXHours(DateTime futureEvent, DateTime pastEvent, int hoursElapsed)
		{
			TimeSpan difference = futureEvent.Subtract(pastEvent);
			if (difference.TotalHours >= hoursElapsed)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public string GetFormatedAmount(int amount)
		{
			// N0 uses the current culture's group separator and no decimals, e.g. 1234567 becomes
			// "1,234,567" under an English culture.
			return string.Format("{0:N0}", amount);
		}
	}
}
