/*
 * Runs damage-over-time effects for one BattleEnemy, using parallel arrays indexed by a DOT id.
 * Callers choose ids 0–9 for nonstackable DOTs, and stackable DOTs get the lowest free id from
 * 10–19. dotIDs lists the active ids in activation order. UpdateDOT walks a copy of it each frame,
 * applies ticks through the enemy's GotHit, and deactivates a DOT once its time runs out,
 * returning its EffectManager slot.
 */
using UnityEngine;
using System.Collections.Generic;

// this is an independent helper script

public class DOTManager
{
	/// <summary>
	/// Ids below 10 are for nonstackable DOTs, so at most 10 stackable DOTs can be active at once.
	/// </summary>
	const int MAX_DOT_COUNT = 20;
	const int MAX_SELF_NONSTACKABLE_DOT_COUNT = 10;

	BattleEnemy enemy;

	bool[] DOTActive = new bool[MAX_DOT_COUNT];
	float[] DOTRemainingSeconds = new float[MAX_DOT_COUNT];
	int[] DOTDmgPerTick = new int[MAX_DOT_COUNT];
	float[] DOTTickDuration = new float[MAX_DOT_COUNT];
	float[] DOTNextTick = new float[MAX_DOT_COUNT];
	bool[] DOTHealsPlayer = new bool[MAX_DOT_COUNT];
	int[] DOTHealAmount = new int[MAX_DOT_COUNT];
	float[] DOTCritChance = new float[MAX_DOT_COUNT];

	int[] dotEffectIndex = new int[MAX_DOT_COUNT];

	// stackable/nonstackable
	List<int> dotIDs = new List<int> ();// keep the records above in the same order as this list
	List<int> dotIDs_copy = new List<int> ();

	public DOTManager(BattleEnemy enemy)
	{
		this.enemy = enemy;
		for (int i = 0; i < MAX_DOT_COUNT; i++) {
			dotEffectIndex[i] = -1;
		}
	}

	public void ActivateNonstackableDOT(int dotID, int dmgPerTick, float tickDuration, float duration, Sprite image, bool healsPlayer, int healAmount, float critChance)
	{
		// Only logs a warning; the activation still goes ahead.
		if (dotID >= MAX_SELF_NONSTACKABLE_DOT_COUNT) {
			Debug.LogWarning ("Nonstackable DOT ID is out of bounds. ID: " + dotID + ", MAX: " + (MAX_SELF_NONSTACKABLE_DOT_COUNT-1));
		}

		ActivateDOT (dotID, dmgPerTick, tickDuration, duration, image, healsPlayer, healAmount, critChance);
	}

	/// <summary>
	/// When all stackable ids are in use, the new DOT is dropped silently.
	/// </summary>
	public void ActivateStackableDOT(int dmgPerTick, float tickDuration, float duration, Sprite image, bool healsPlayer, int healAmount, float critChance)
	{
		int dotID = GetAvailableStackableDOTID ();
		if (dotID >= 0) {
			ActivateDOT (dotID, dmgPerTick, tickDuration, duration, image, healsPlayer, healAmount, critChance);
		}
	}

	int GetAvailableStackableDOTID() 
	{
		for (int i = MAX_SELF_NONSTACKABLE_DOT_COUNT; i < MAX_DOT_COUNT; i++) {
			if (!dotIDs.Contains (i)) {
				return i;
			}
		}
		return -1;
	}

	void ActivateDOT(int dotID, int dmgPerTick, float tickDuration, float duration, Sprite image, bool healsPlayer, int healAmount, float critChance)
	{
		DOTDmgPerTick [dotID] = dmgPerTick;
		DOTTickDuration [dotID] = tickDuration;
		DOTRemainingSeconds [dotID] = duration;
		// The first tick comes one tickDuration after activation. Example: duration 5 and tick 1
		// give ticks at 4, 3, 2, 1 and 0 remaining, which is five hits, because the tick check
		// runs before the expiry check.
		DOTNextTick [dotID] = DOTRemainingSeconds [dotID] - DOTTickDuration [dotID];
		DOTActive [dotID] = true;

		DOTHealsPlayer [dotID] = healsPlayer;
		DOTHealAmount [dotID] = healAmount;
		DOTCritChance [dotID] = critChance;


		if (dotEffectIndex [dotID] < 0) {
			dotEffectIndex [dotID] = enemy.effectManager.GetEffectSpot ();
		}

		if (dotEffectIndex [dotID] >= 0) {
			enemy.effectManager.ShowEffectSpot (dotEffectIndex [dotID]);
			enemy.effectManager.SetEffectImage (image, dotEffectIndex [dotID]);
			enemy.effectManager.SetEffectSeconds (DOTRemainingSeconds[dotID], dotEffectIndex[dotID]);
		}

		// Remove then Add moves a reactivated id to the end, so each id is listed only once.
		dotIDs.Remove (dotID);
		dotIDs.Add (dotID);
	}

	void DeactivateDOT(int dotID)
	{
		if (dotEffectIndex [dotID] >= 0) {
			enemy.effectManager.HideEffectSpot (dotEffectIndex [dotID]);
			enemy.effectManager.ReturnEffectSpot (dotEffectIndex [dotID]);
			dotEffectIndex [dotID] = -1;
		}

		DOTActive[dotID] = false;
		DOTRemainingSeconds[dotID] = 0f;

		dotIDs.Remove (dotID);
	}

	public void DeactivateAllDOTs()
	{
		// Iterates a copy because DeactivateDOT removes ids from dotIDs.
		foreach (int id in new List<int>(dotIDs)) {
			DeactivateDOT (id);
		}
	}

	public void UpdateDOT(float tpf)
	{
		// Iterates a copy because GotHit can kill the enemy, whose Die calls DeactivateAllDOTs and
		// empties dotIDs mid-loop. The DOTActive check then skips the entries that were cleared.
		dotIDs_copy.Clear ();
		foreach (int id in dotIDs) {
			dotIDs_copy.Add (id);
		}

		foreach (int id in dotIDs_copy) {
			if (DOTActive [id]) {
				DOTRemainingSeconds [id] -= tpf;

				// At most one tick per DOT per frame, however large tpf is.
				if (DOTRemainingSeconds [id] <= DOTNextTick [id]) 
				{
					bool crit = UnityEngine.Random.value < DOTCritChance [id];

					enemy.GotHit (DOTDmgPerTick [id], crit, showDmgInfo: true);
					if (DOTHealsPlayer [id]) {
						// A crit doubles the heal here, and GotHit doubles the damage.
						int healPts = crit ? 2 * DOTHealAmount [id] : DOTHealAmount [id];
						Player.AdventureAvatar.Health += healPts;
					}

					DOTNextTick [id] -= DOTTickDuration [id];
				}

				if (dotEffectIndex [id] >= 0) {
					enemy.effectManager.SetEffectSeconds (DOTRemainingSeconds [id], dotEffectIndex [id]);
				}

				if (DOTRemainingSeconds [id] <= 0f) { // fully deactivated
					DeactivateDOT (id);
				}
			}
		}
	}
}
