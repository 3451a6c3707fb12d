/*
 * Context for one enemy's AI: the scanner fills its adjacent enemies and empty spots, which the
 * decision AI then reads.
 */
using System.Collections.Generic;
using Apex.AI;

public class EnemyContext : IAIContext
{
	public BattleEnemy enemy;
	public List<BattleEnemy> adjacent4Enemies = new List<BattleEnemy>();
	public List<int> adjacent8EmptySpots = new List<int>();

	public EnemyContext(BattleEnemy enemy)
	{
		this.enemy = enemy;
	}
}
