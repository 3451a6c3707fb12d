/*
 * Opens the rating page and remembers whether the player has already rated. The rated flag is
 * stored under one fixed key shared by every instance. The link used is GooglePlay_link, and
 * rating is offered only when that link is non-empty. The flag loads lazily and is saved only when
 * it changes.
 */
using UnityEngine;

namespace BrivaVia
{
	public class RateMe : MonoBehaviour 
	{
		public string iOS_link = "itms://itunes.apple.com/app/example-app/id000000000";
		public string GooglePlay_link = "market://details?id=com.example.app";

		private bool alreadyRated = false;

		private bool initialized;

		public bool IsRateMeAvailable
		{
			get
			{
				return !string.IsNullOrEmpty(GetLink());
			}
		}

		public void OpenRateMe()
		{
			if (IsRateMeAvailable)
			{
				Application.OpenURL(GetLink());
			}
		}

		private string GetLink()
		{
			return GooglePlay_link;
		}

		public bool AlreadyRated
		{
			get
			{
				Initialize();
				return alreadyRated;
			}
			set
			{
				Initialize();

				// Writes only on a real change, so repeated assignments of the same value cost no
				// storage access.
				if (alreadyRated != value)
				{
					alreadyRated = value;
					Save();
				}
			}
		}

		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;

				Load();
			}
		}

		private void Save()
		{
			Lantelin.Saver.Lantelin.Save<bool>(AlreadyRated, "RateMe_alreadyRated");
		}

		private void Load()
		{
			if (Lantelin.Saver.Lantelin.Exists("RateMe_alreadyRated"))
			{
				alreadyRated = Lantelin.Saver.Lantelin.Load<bool>("RateMe_alreadyRated");
			}
		}
	}
}
