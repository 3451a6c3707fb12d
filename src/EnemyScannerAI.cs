using Apex.AI;

// fills the enemy's context with what surrounds it in the deck
public static class EnemyScannerAI
{
	public static void Execute(IAIContext aiContext)
	{
		EnemyContext context = (EnemyContext)aiContext;
		EnemyDeck deck = BattleManager.Instance.enemyDeck;
		context.adjacent4Enemies = deck.GetAdjacent4Enemies(context.enemy.DeckIndex);
		context.adjacent8EmptySpots = deck.GetAdjacent8EmptySpots(context.enemy.DeckIndex);
	}
}
