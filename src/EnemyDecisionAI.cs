/*
 * Checks abilities in a fixed priority. It heals the first wounded adjacent ally not already being
 * healed, casts bloodlust when it is neither active nor being cast, spawns when an adjacent spot
 * is free, casts a fireball, and otherwise attacks.
 */
using Apex.AI;

// picks the enemy's next action: exactly one DecisionAction_* call
public static class EnemyDecisionAI
{
	public static void Execute(IAIContext aiContext)
	{
		EnemyContext context = (EnemyContext)aiContext;
		BattleEnemy enemy = context.enemy;
		EnemyDefinition definition = enemy.Definition;

		if (definition.hasAbilityHeal) {
			foreach (BattleEnemy ally in context.adjacent4Enemies) {
				// Skipping allies already being healed keeps two healers from picking the same
				// ally.
				if (ally.HP < ally.MaxHP && !ally.IsBeingHealed) {
					enemy.DecisionAction_Heal (ally);
					return;
				}
			}
		}

		if (definition.hasAbilityBloodlust && !enemy.BloodlustActive && !enemy.IsBeingCastBloodlustOn) {
			enemy.DecisionAction_Bloodlust ();
			return;
		}

		if (definition.hasAbilitySpawn && context.adjacent8EmptySpots.Count > 0) {
			enemy.DecisionAction_SpawnMinions ();
			return;
		}

		if (definition.hasAbilityFireball) {
			enemy.DecisionAction_Fireball ();
			return;
		}

		enemy.DecisionAction_Attack ();
	}
}
