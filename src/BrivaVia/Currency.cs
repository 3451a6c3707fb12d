/*
 * Keeps one persisted, non-negative currency balance and reports changes to it. The balance is
 * loaded lazily on first access or in Start. Each real change is saved under a key built from the
 * GameObject name, tallied into an increase or decrease stat, and announced through
 * CurrencyChanged.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace BrivaVia
{
	public class Currency : MonoBehaviour 
	{
		public int startingAmount = 10;

		public Stat_Int stat_Inc;
		public Stat_Int stat_Dec;

		private ObscuredInt amount;
		private bool initialized = false;

		public int Amount
		{
			get
			{
				Initialize();
				return amount;
			}
			set
			{
				Initialize();
				// Negative requests clamp to 0, and setting the current value again does nothing
				// at all.
				int newAmount = Mathf.Max(0, value);
				if ((int)amount != newAmount)
				{
					// The signed change drives the stats: from 10, setting -5 clamps to 0, diff is
					// -10, and stat_Dec receives 10.
					int diff = newAmount - amount;
					amount = newAmount;
					Save();

					if (diff > 0)
					{
						if (stat_Inc != null)
						{
							stat_Inc.Add(diff);
						}
					}
					else
					{
						if (stat_Dec != null)
						{
							stat_Dec.Add(-diff);
						}
					}

					if (CurrencyChanged != null)
					{
						CurrencyChanged();
					}
				}
			}
		}

		public event System.Action CurrencyChanged;

		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				Load();
			}
		}

		void Start()
		{
			Initialize();
		}

		private void Save()
		{
			// Objects with the same GameObject name share this stored balance.
			Lantelin.Saver.Lantelin.Save<int>(Amount, "Currency_" + gameObject.name + "_amount");
		}

		private void Load()
		{
			string tag = "Currency_" + gameObject.name + "_amount";
			if (Lantelin.Saver.Lantelin.Exists(tag))
			{
				amount = Lantelin.Saver.Lantelin.Load<int>(tag);
			}
			else
			{
				amount = startingAmount;
			}
		}
	}
}
