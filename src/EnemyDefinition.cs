/*
 * Enemy data asset: base hp, damage and attack time, plus optional heal, bloodlust, fireball and
 * minion spawning abilities. Each ability is switched on by its hasAbility flag, which
 * EnemyDecisionAI reads.
 */
using UnityEngine;

[CreateAssetMenu()]
public class EnemyDefinition : ScriptableObject
{
	public string name;
	public string description;
	public Sprite image;
	public bool flipImage;
	public int hp;
	public int dmg;
	public float attackTime;

	[Header ("Heal")]
	public bool hasAbilityHeal;
	public float healTime;
	public int healAmount;

	[Header ("Bloodlust")]
	public bool hasAbilityBloodlust;
	public float bloodlustCastTime;
	public float bloodlustDamageMultiplier;
	public float bloodlustSpeedMultiplier;
	public int bloodlustEffectDuration;
	public Sprite bloodlustEffectImage;

	[Header ("Fireball")]
	public bool hasAbilityFireball;
	public float fireballCastTime;
	public int fireballDmg;

	[Header ("Spawn Minions")]
	public bool hasAbilitySpawn;
	public float spawnCastTime;
	public EnemyDefinition minionsDefinifion;
}
