using System;
using Apex.AI;

// ids of the enemy AIs; the AIs register here, on first use of an id
public static class AINameMap
{
	public static readonly Guid EnemyScanner = new Guid("c60ee6fa-cd76-4e59-840f-f0fdf6e58ae2");
	public static readonly Guid EnemyAI = new Guid("dde69c7d-ea9b-4e81-996f-2c0b80d41112");

	static AINameMap()
	{
		AIManager.Register(EnemyScanner, EnemyScannerAI.Execute);
		AIManager.Register(EnemyAI, EnemyDecisionAI.Execute);
	}
}
