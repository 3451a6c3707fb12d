/*
 * Controls one enemy card in a battle: its HP and damage come from an EnemyDefinition, it runs a
 * timed action loop, and it tracks timed status effects. StartBattle calls MakeNextDecision, whose
 * AI run leads to a DecisionAction_ method that queues a callback through PerformAction. Update
 * counts that timer down, scaled by SpeedModifier, then fires the callback and, while HP is above
 * zero, decides again. Bloodlust, stun, slow and crippled each keep a multiplier and a countdown,
 * hold an EffectManager icon slot while active, and release it when they expire or the enemy dies.
 * Damage-over-time effects go to a DOTManager built in Initialize.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Apex.AI;

public class BattleEnemy : MonoBehaviour
{
	public Image cardImage;
	public Text hpText;
	public Text dmgText;
	public EnergyBar actionBar;
	public EnergyBarToolkit.FilledRendererUGUI actionBarAppearance;
	public Color meleeColor;
	public Color healColor;
	public Color bloodlustColor;
	public Color fireballColor;
	public Color spawnMinionsColor;
	public DOTManager dotManager;
	public Animator anim;
	public AudioSource audio;
	public AudioClip bloodlustCastClip;
	public EffectManager effectManager;

	/// <summary>
	/// Backing field, set only through Definition, which also resets HP and the base stats.
	/// </summary>
	EnemyDefinition definition;

	/// <summary>
	/// Each index is an EffectManager slot held by that effect, and -1 means no slot is held. A
	/// slot is claimed on activation and returned on deactivation.
	/// </summary>
	int bloodlustEffectIndex = -1;
	int stunEffectIndex = -1;
	int slowEffectIndex = -1;
	int dotEffectIndex = -1;
	int crippledEffectIndex = -1;

	/// <summary>
	/// These multiply together in SpeedModifier, and 1 is neutral. Stun sets its factor to 0, which
	/// freezes the action timer.
	/// </summary>
	float bloodlustSpeedModifier = 1f;
	float stunSpeedModifier = 1f;
	float slowSpeedModifier = 1f;
	/// <summary>
	/// These multiply into Dmg, and 1 is neutral.
	/// </summary>
	float bloodlustDmgMultiplier = 1f;
	float crippledDmgMultiplier = 1f;

	int hp;
	int baseDmg;
	float baseAttackTime;

	bool aimedAt;

	EnemyContext context;

	/// <summary>
	/// Raised at the end of Die; a healer casting on this enemy subscribes so it can cancel its
	/// heal.
	/// </summary>
	public Action<BattleEnemy> OnDeathEvent;
	public Action<BattleEnemy> OnDeathAnimDoneEvent;

	/// <summary>
	/// Guards Initialize so the context and DOTManager are built only once, whichever of Start and
	/// StartBattle runs first.
	/// </summary>
	bool initialized;

	public EnemyDefinition Definition 
	{ 
		get
		{
			return definition;
		}
		// Assigning a definition sets MaxHP and then HP to its hp, so it fully heals. The final
		// Refresh is still needed because the HP setter refreshes only when the value changes, and
		// a new definition with the same hp would otherwise keep the old sprite.
		set
		{
			definition = value;
			MaxHP = Definition.hp;
			HP = MaxHP;
			baseDmg = Definition.dmg;
			baseAttackTime = Definition.attackTime;
			Refresh ();
		}
	}

	public int DeckIndex { get; set; }

	public float SpeedModifier 
	{ 
		get
		{
			// Example: bloodlust 1.5 and slow 0.5 give 0.75, so the action bar fills at three
			// quarters of its normal rate. Any active stun makes the product 0.
			return bloodlustSpeedModifier * stunSpeedModifier * slowSpeedModifier;
		}
	}

	public int MaxHP { get; private set; }

	public int HP
	{
		get
		{
			return hp;
		}
		// Refresh and Die run only when the value actually changes, so setting 0 again does not
		// repeat Die.
		private set
		{
			if (hp != value) 
			{
				hp = value; 
				Refresh ();
				if (hp <= 0) 
				{
					Die ();	
				}
			}
		}
	}

	public int Dmg 
	{
		get 
		{
			// Example: baseDmg 3 with bloodlust 1.5 and crippled 0.5 gives 2.25, which rounds to
			// 2. The floor of 1 keeps the damage from reaching 0, even with a crippled multiplier
			// of 0.
			return Mathf.Max(1, Mathf.RoundToInt (baseDmg * bloodlustDmgMultiplier * crippledDmgMultiplier));
		}
	}

	public float AttackTime 
	{
		get { return baseAttackTime; }
	}

	public bool IsDead 
	{
		get { return HP <= 0; }
	}

	public bool AimedAt
	{
		get
		{
			return aimedAt;
		}
		// The animation restarts only on a real change; clearing the flag plays "InitHit".
		set
		{
			if (aimedAt != value) 
			{
				aimedAt = value; 
				if (aimedAt) 
				{
					anim.Play("AimedAt", -1, 0f);		
				} 
				else 
				{
					anim.Play("InitHit", -1, 0f);
				}
			}
		}
	}

	void Initialize()
	{
		if (!initialized) {
			initialized = true;
			// The dotManager field is replaced here, whatever was assigned to it before.
			context = new EnemyContext (this);
			dotManager = new DOTManager(this);
		}
	}

	void Start()
	{
		Initialize ();
	}

	/// <summary>
	/// Resets only the cast flags and the action bar. HP and status effects are left as they are.
	/// </summary>
	public void OnSpawn()
	{
		IsBeingHealed = false;
		IsBeingCastBloodlustOn = false;
		actionBar.valueCurrent = 0;
		PlaySpawnedAnim ();
	}

	/// <summary>
	/// Needs Definition to be set. It shows the current Dmg, so every change to a multiplier is
	/// followed by a call to it.
	/// </summary>
	void Refresh()
	{
		cardImage.sprite = Definition.image;
		cardImage.transform.localScale = Definition.flipImage ? new Vector3 (-1f, 1f, 1f) : Vector3.one;
		hpText.text = "" + HP;
		dmgText.text = "" + Dmg;
	}

	void PlaySpawnedAnim()
	{
		anim.Play ("BattleEnemySpawned", -1, 0f);
	}

	void PlayMeleeAttackAnim()
	{
		anim.Play ("MeleeAttack", -1, 0f);
	}

	void PlayCastSpellAnim()
	{
		anim.Play ("CastSpell", -1, 0f);
	}

	/// <summary>
	/// Initializes first because it can run on a freshly spawned minion, as in SpawnMinions, where
	/// Start may not have run yet.
	/// </summary>
	public void StartBattle()
	{
		Initialize ();
		MakeNextDecision ();
	}

	bool CrippledActive { get; set; } 
	float CrippledRemainingSeconds { get; set; }

	/// <summary>
	/// Activating again overwrites the multiplier and restarts the duration instead of stacking. An
	/// already held slot is reused. If no slot is free, the effect still applies but shows no icon.
	/// </summary>
	public void ActivateCrippled(float dmgMultiplier, float duration, Sprite image)
	{
		if (!IsDead) 
		{
			crippledDmgMultiplier = dmgMultiplier;
			CrippledRemainingSeconds = duration; 
			CrippledActive = true;

			if (crippledEffectIndex < 0) {
				crippledEffectIndex = effectManager.GetEffectSpot ();
			}

			if (crippledEffectIndex >= 0) {
				effectManager.ShowEffectSpot (crippledEffectIndex);
				effectManager.SetEffectImage (image, crippledEffectIndex);
				effectManager.SetEffectSeconds (CrippledRemainingSeconds, crippledEffectIndex);
			}

			Refresh ();
		}
	}

	/// <summary>
	/// Always returns the fields to neutral values, even when no slot is held.
	/// </summary>
	void DeactivateCrippled() 
	{
		if (crippledEffectIndex >= 0) {
			effectManager.HideEffectSpot (crippledEffectIndex);
			effectManager.ReturnEffectSpot (crippledEffectIndex);
			crippledEffectIndex = -1;
		}
		CrippledActive = false;
		CrippledRemainingSeconds = 0f;
		crippledDmgMultiplier = 1f;
		Refresh ();
	}

	bool StunActive { get; set; } 
	float StunRemainingSeconds { get; set; }

	public void ActivateStun(float duration, Sprite image, bool crit = false)
	{
		if (!IsDead) 
		{
			if (crit) {
				CritMiniLabel.Show (transform.parent);
			}
			// A crit doubles the duration, so a 1.5 s stun becomes 3 s.
			float stunDuration = crit ? 2 * duration : duration;
			stunSpeedModifier = 0f;
			StunRemainingSeconds = stunDuration; 
			StunActive = true;

			if (stunEffectIndex < 0) {
				stunEffectIndex = effectManager.GetEffectSpot ();
			}

			if (stunEffectIndex >= 0) {
				effectManager.ShowEffectSpot (stunEffectIndex);
				effectManager.SetEffectImage (image, stunEffectIndex);
				effectManager.SetEffectSeconds (StunRemainingSeconds, stunEffectIndex);
			}

			Refresh ();
		}
	}

	void DeactivateStun() 
	{
		if (stunEffectIndex >= 0) {
			effectManager.HideEffectSpot (stunEffectIndex);
			effectManager.ReturnEffectSpot (stunEffectIndex);
			stunEffectIndex = -1;
		}
		StunActive = false;
		StunRemainingSeconds = 0f;
		stunSpeedModifier = 1f;
		Refresh ();
	}

	bool SlowActive { get; set; } 
	float SlowRemainingSeconds { get; set; }

	/// <summary>
	/// The multiplier replaces any earlier slow instead of compounding with it, and the duration
	/// restarts.
	/// </summary>
	public void ActivateSlow(float speedMultiplier, float duration, Sprite image)
	{
		if (!IsDead) 
		{
			slowSpeedModifier = speedMultiplier;
			SlowRemainingSeconds = duration; 
			SlowActive = true;

			if (slowEffectIndex < 0) {
				slowEffectIndex = effectManager.GetEffectSpot ();
			}

			if (slowEffectIndex >= 0) {
				effectManager.ShowEffectSpot (slowEffectIndex);
				effectManager.SetEffectImage (image, slowEffectIndex);
				effectManager.SetEffectSeconds (SlowRemainingSeconds, slowEffectIndex);
			}

			Refresh ();
		}
	}

	void DeactivateSlow() 
	{
		if (slowEffectIndex >= 0) {
			effectManager.HideEffectSpot (slowEffectIndex);
			effectManager.ReturnEffectSpot (slowEffectIndex);
			slowEffectIndex = -1;
		}
		SlowActive = false;
		SlowRemainingSeconds = 0f;
		slowSpeedModifier = 1f;
		Refresh ();
	}

	public void ActivateNonstackableDOT(int dotID, int dmgPerTick, float tickDuration, float duration, Sprite image, bool healsPlayer, int healAmount, float critChance)
	{
		if (!IsDead) 
		{
			dotManager.ActivateNonstackableDOT (dotID, dmgPerTick, tickDuration, duration, image, healsPlayer, healAmount, critChance);
		}
	}

	public void ActivateStackableDOT(int dmgPerTick, float tickDuration, float duration, Sprite image, bool healsPlayer, int healAmount, float critChance)
	{
		if (!IsDead) 
		{
			dotManager.ActivateStackableDOT (dmgPerTick, tickDuration, duration, image, healsPlayer, healAmount, critChance);
		}
	}

	void DeactivateAllDOTs()
	{
		dotManager.DeactivateAllDOTs ();
	}

	/// <summary>
	/// The hit animation plays even for zero damage.
	/// </summary>
	public void GotHit(int amount, bool crit = false, bool showDmgInfo = true)
	{
		if (!IsDead) 
		{

			anim.Play("GotHit", -1, 0f);

			if (crit) {
				CritMiniLabel.Show (transform.parent);
			}
			// Example: amount 4 with a crit gives a hit of 8.
			int hitAmount = crit ? 2 * amount : amount;

			if (HP > hitAmount) {
				HP -= hitAmount;
				if (showDmgInfo && hitAmount > 0) {
					InfoMiniLabel.Show ("-" + hitAmount, Color.red, transform.parent);
				}
			} else {
				if (showDmgInfo && hitAmount > 0) {
					InfoMiniLabel.Show ("-" + HP, Color.red, transform.parent);
				}
				HP = 0;
			}
		}
	}

	public void GotHealed(int amount)
	{
		if (!IsDead) 
		{
			// Capped at MaxHP. Example: HP 8, MaxHP 10 and a heal of 5 give 10.
			HP = Mathf.Min(HP + amount, MaxHP);
		}
	}

	public bool BloodlustActive { get; private set; } 
	public float BloodlustRemainingSeconds { get; private set; }

	/// <summary>
	/// Private, but CastBloodlust also calls it on adjacent enemies, each of which then keeps its
	/// own timer and slot.
	/// </summary>
	void ActivateBloodlust(float dmgMultiplier, float speedMultiplier, int duration, Sprite image)
	{
		if (!IsDead) 
		{
			bloodlustDmgMultiplier = dmgMultiplier;
			bloodlustSpeedModifier = speedMultiplier;
			BloodlustRemainingSeconds = duration; 
			BloodlustActive = true;

			if (bloodlustEffectIndex < 0) {
				bloodlustEffectIndex = effectManager.GetEffectSpot ();
			}

			if (bloodlustEffectIndex >= 0) {
				effectManager.ShowEffectSpot (bloodlustEffectIndex);
				effectManager.SetEffectImage (image, bloodlustEffectIndex);
				effectManager.SetEffectSeconds (BloodlustRemainingSeconds, bloodlustEffectIndex);
			}

			Refresh ();
		}
	}

	void DeactivateBloodlust() 
	{
		if (bloodlustEffectIndex >= 0) {
			effectManager.HideEffectSpot (bloodlustEffectIndex);
			effectManager.ReturnEffectSpot (bloodlustEffectIndex);
			bloodlustEffectIndex = -1;
		}
		BloodlustActive = false;
		BloodlustRemainingSeconds = 0f;
		bloodlustDmgMultiplier = 1f;
		bloodlustSpeedModifier = 1f;
		Refresh ();
	}

	void Die()
	{
		anim.Play("Death", -1, 0f);

		// Stops the action timer, so a queued action never fires after death.
		performActionEnabled = false;

		DeactivateBloodlust (); // to avoid those time change
		DeactivateStun ();
		DeactivateSlow ();
		DeactivateAllDOTs ();
		DeactivateCrippled ();

		if (AmCastingBloodlust) // if casting bloodlust, remove the effect from allies
		{
			AmCastingBloodlust = false;
			foreach (BattleEnemy enemy in context.adjacent4Enemies) {
				if (enemy != null) {
					enemy.IsBeingCastBloodlustOn = false;
				}
			}
		}

		if (AmCastingHeal && healingAlly != null) { // if casting heal, removelistener
			healingAlly.IsBeingHealed = false;
			healingAlly.OnDeathEvent -= HealingTargetDied;
			healingAlly = null;
		}

		// Raised last, so listeners see the enemy with its effects already cleared.
		if (OnDeathEvent != null) {
			OnDeathEvent (this);
		}

	}

	void OnDeathAnimEnd()
	{
		if (OnDeathAnimDoneEvent != null) {
			OnDeathAnimDoneEvent (this);
		}
	}

	void PerformAction(float time, Action actionToPerform, Color actionBarColor)
	{
		actionBarAppearance.spriteBarColor = actionBarColor;
		this.actionToPerform = actionToPerform;
		// Jitters the duration by ±5%, so 2 s becomes between 1.9 s and 2.1 s. Calling again
		// replaces any pending action.
		timeToPerform = time * UnityEngine.Random.Range(0.95f, 1.05f);
		remainingTimeToPerform = timeToPerform;
		performActionEnabled = true;
	}

	float remainingTimeToPerform;
	float timeToPerform;
	Action actionToPerform;
	bool performActionEnabled;

	void Update()
	{
		// Uses the battle clock's frame time rather than Unity's. The action timer updates before
		// the effect timers, so an effect that expires this frame still affects the speed for this
		// frame.
		float tpf = Services.BattleTime.tpf;

		UpdatePerformAction (tpf);
		UpdateBloodlust (tpf);
		UpdateStun (tpf);
		UpdateSlow (tpf);
		UpdateCrippled (tpf);
		UpdateDOT (tpf);
	}

	void UpdatePerformAction(float tpf)
	{
		if (performActionEnabled) {
			remainingTimeToPerform -= tpf * SpeedModifier;

			// Fill percentage. Example: timeToPerform 2 and 0.5 remaining give 100 - 25 = 75.
			actionBar.valueCurrent = 100 - Mathf.RoundToInt(100f * remainingTimeToPerform / timeToPerform);

			if (remainingTimeToPerform <= 0) {
				remainingTimeToPerform = 0f;
				// The timer is disabled and the bar reset before the callback runs. A new decision
				// is made only if the enemy is still alive.
				performActionEnabled = false;
				actionBar.valueCurrent = 0;
				if (actionToPerform != null) {
					actionToPerform ();
				}
				if (HP > 0) {
					MakeNextDecision ();
				}
			}
		}
	}

	// update bloodlust state
	void UpdateBloodlust(float tpf)
	{
		if (BloodlustActive) 
		{
			// Effect timers count raw battle time; SpeedModifier does not scale them.
			BloodlustRemainingSeconds -= tpf;

			if (bloodlustEffectIndex >= 0) {
				effectManager.SetEffectSeconds (BloodlustRemainingSeconds, bloodlustEffectIndex);
			}

			if (BloodlustRemainingSeconds <= 0f) 
			{
				DeactivateBloodlust ();
			}
		}
	}

	void UpdateStun(float tpf)
	{
		if (StunActive) 
		{
			StunRemainingSeconds -= tpf;

			if (stunEffectIndex >= 0) {
				effectManager.SetEffectSeconds (StunRemainingSeconds, stunEffectIndex);
			}

			if (StunRemainingSeconds <= 0f) 
			{
				DeactivateStun ();
			}
		}
	}

	void UpdateSlow(float tpf)
	{
		if (SlowActive) 
		{
			SlowRemainingSeconds -= tpf;

			if (slowEffectIndex >= 0) {
				effectManager.SetEffectSeconds (SlowRemainingSeconds, slowEffectIndex);
			}

			if (SlowRemainingSeconds <= 0f) 
			{
				DeactivateSlow ();
			}
		}
	}

	void UpdateCrippled(float tpf)
	{
		if (CrippledActive) 
		{
			CrippledRemainingSeconds -= tpf;

			if (crippledEffectIndex >= 0) {
				effectManager.SetEffectSeconds (CrippledRemainingSeconds, crippledEffectIndex);
			}

			if (CrippledRemainingSeconds <= 0f) 
			{
				DeactivateCrippled ();
			}
		}
	}


	void UpdateDOT(float tpf)
	{
		dotManager.UpdateDOT (tpf);
	}

	void MakeNextDecision()
	{
		// update context info first
		AIManager.ExecuteAI (AINameMap.EnemyScanner, context);

		// then make the next decision, it should call DecisionAction_X functions in this script
		AIManager.ExecuteAI (AINameMap.EnemyAI, context);
	}

	/// <summary>
	/// Winds up for AttackTime, then SendMeleeAttack launches a projectile and HitMeleeAttack
	/// applies the damage on arrival.
	/// </summary>
	public void DecisionAction_Attack()
	{
		PerformAction (AttackTime, SendMeleeAttack, meleeColor);
	}

	void SendMeleeAttack()
	{
		PlayMeleeAttackAnim ();
		BattleManager.Instance.projectileManager.SendEnemyMeleeProjectile(transform.position, HitMeleeAttack);
	}

	void HitMeleeAttack(object customData)
	{
		// customData must be a boxed Vector3 position, since unboxing to any other type throws.
		BattleManager.Instance.particleManager.GetMeleeHitParticles ((Vector2)(Vector3)customData);

		// Dmg is read at impact, so multipliers that change while the projectile is in flight
		// change the damage.
		Player.AdventureAvatar.Health -= Dmg;
	}

	public bool IsBeingHealed { get; set; }

	bool AmCastingHeal { get; set; }

	BattleEnemy healingAlly;
	/// <summary>
	/// Marks the target and subscribes to its death, so that if the target dies mid-cast
	/// HealingTargetDied cancels the heal. The target must not be null.
	/// </summary>
	public void DecisionAction_Heal(BattleEnemy target)
	{
		AmCastingHeal = true;
		healingAlly = target;
		healingAlly.IsBeingHealed = true;
		healingAlly.OnDeathEvent += HealingTargetDied;
		PerformAction (Definition.healTime, HealAlly, healColor);
	}

	/// <summary>
	/// Cancels the queued heal by disabling the timer, and decides again at once instead of waiting
	/// for the bar.
	/// </summary>
	void HealingTargetDied(BattleEnemy ally)
	{
		AmCastingHeal = false;
		healingAlly.IsBeingHealed = false;
		healingAlly.OnDeathEvent -= HealingTargetDied;
		healingAlly = null;

		performActionEnabled = false;
		MakeNextDecision ();
	}

	void HealAlly()
	{
		AmCastingHeal = false;

		PlayCastSpellAnim ();

		// GotHealed does nothing if the target is dead. After the heal the subscription is removed
		// so that a later death does not call back here.
		BattleManager.Instance.particleManager.GetHealParticles ((Vector2)healingAlly.transform.position);
		healingAlly.GotHealed (Definition.healAmount);

		healingAlly.IsBeingHealed = false;

		healingAlly.OnDeathEvent -= HealingTargetDied;
		healingAlly = null;
	}


	public bool IsBeingCastBloodlustOn { get; set; }

	bool AmCastingBloodlust { get; set; }

	/// <summary>
	/// Flags itself and each current neighbour as about to receive bloodlust for the whole cast
	/// time. The neighbour list is rescanned when the cast completes.
	/// </summary>
	public void DecisionAction_Bloodlust()
	{
		AmCastingBloodlust = true;
		IsBeingCastBloodlustOn = true;
		foreach (BattleEnemy enemy in context.adjacent4Enemies) {
			enemy.IsBeingCastBloodlustOn = true;
		}

		PerformAction (Definition.bloodlustCastTime, CastBloodlust, bloodlustColor);
	}

	/// <summary>
	/// Applies the definition's bloodlust to itself and to each adjacent enemy found by a fresh
	/// scan, clearing their pending flags.
	/// </summary>
	void CastBloodlust()
	{
		AmCastingBloodlust = false;
		AIManager.ExecuteAI (AINameMap.EnemyScanner, context); // need scanner to update surrounding list

		PlayCastSpellAnim ();

		audio.PlayOneShot (bloodlustCastClip, 0.5f);

		IsBeingCastBloodlustOn = false;
		ActivateBloodlust (Definition.bloodlustDamageMultiplier, Definition.bloodlustSpeedMultiplier, Definition.bloodlustEffectDuration, Definition.bloodlustEffectImage);

		BattleManager.Instance.particleManager.GetBloodlustParticles ((Vector2)transform.position);

		foreach (BattleEnemy enemy in context.adjacent4Enemies) {
			enemy.IsBeingCastBloodlustOn = false;
			enemy.ActivateBloodlust(Definition.bloodlustDamageMultiplier, Definition.bloodlustSpeedMultiplier, Definition.bloodlustEffectDuration, Definition.bloodlustEffectImage);

			BattleManager.Instance.particleManager.GetBloodlustParticles ((Vector2)enemy.transform.position);
		}
	}

	public void DecisionAction_Fireball()
	{
		PerformAction (Definition.fireballCastTime, CastFireball, fireballColor);
	}

	void CastFireball()
	{
		PlayCastSpellAnim ();
		BattleManager.Instance.projectileManager.SendEnemyFireballProjectile(transform.position, HitFireball);
	}

	void HitFireball(object customData)
	{
		BattleManager.Instance.particleManager.GetFireballHitParticles ((Vector2)(Vector3)customData);

		// Uses the definition's fixed fireballDmg, which the bloodlust and crippled multipliers do
		// not change.
		Player.AdventureAvatar.Health -= Definition.fireballDmg;

		BattleManager.Instance.cameraShaker.Shake_Big ();

	}

	public void DecisionAction_SpawnMinions()
	{
		PerformAction (Definition.spawnCastTime, SpawnMinions, spawnMinionsColor);
	}

	/// <summary>
	/// Tries one minion per empty adjacent spot. SpawnEnemy may return null, and each minion that
	/// does spawn starts its own decision loop at once.
	/// </summary>
	void SpawnMinions()
	{
		AIManager.ExecuteAI (AINameMap.EnemyScanner, context); // need scanner to update surrounding list

		PlayCastSpellAnim ();

		BattleManager.Instance.particleManager.GetSpawnMinionsSpawnerParticles((Vector2)transform.position);

		foreach (int index in context.adjacent8EmptySpots) {
			BattleEnemy minion = BattleManager.Instance.enemyDeck.SpawnEnemy (Definition.minionsDefinifion, index);
			if (minion != null) {
				BattleManager.Instance.particleManager.GetSpawnMinionsMinionParticles((Vector2)minion.transform.position);
				minion.StartBattle ();
			}
		}

	}


}
