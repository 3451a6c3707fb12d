/*
 * Keeps the adventure avatar's health clamped to 0..maxHealth and its current bless and curse
 * values. Health raises HealthChanged with the old and new value, and only when the clamped value
 * really changes; bless and curse raise their event on every set. BattleManager ends a battle from
 * HealthChanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AdventureAvatar : MonoBehaviour
{
	public int maxHealth = 100;
	public List<GainCardDefinition> cardsInHand;

	private int health;

	public event Action<int, int> HealthChanged;
	public event Action<int, int> BlessChanged;
	public event Action<int, int> CurseChanged;

	public int MaxHealth
	{
		get { return maxHealth; }
	}

	public int Health
	{
		get { return health; }
		set
		{
			// Example: with maxHealth 100, setting 130 stores 100 and setting -5 stores 0, and a
			// set that clamps to the current value raises nothing.
			int newHealth = Mathf.Clamp(value, 0, MaxHealth);
			if (health != newHealth)
			{
				int oldHealth = health;
				health = newHealth;
				if (HealthChanged != null)
					HealthChanged(oldHealth, health);
			}
		}
	}

	public int BlessHeal { get; private set; }
	public int BlessDuration { get; private set; }
	public int CurseDamage { get; private set; }
	public int CurseDuration { get; private set; }

	public void SetBless(int heal, int duration)
	{
		BlessHeal = heal;
		BlessDuration = duration;
		if (BlessChanged != null)
			BlessChanged(BlessHeal, BlessDuration);
	}

	public void SetCurse(int damage, int duration)
	{
		CurseDamage = damage;
		CurseDuration = duration;
		if (CurseChanged != null)
			CurseChanged(CurseDamage, CurseDuration);
	}

	public List<GainCardDefinition> GetCardsInHand()
	{
		return cardsInHand;
	}
}
