using System;

// ids of the enemy AIs, under which the AI assets are registered with Apex's AIManager
public static class AINameMap
{
	public static readonly Guid EnemyScanner = new Guid("c60ee6fa-cd76-4e59-840f-f0fdf6e58ae2");
	public static readonly Guid EnemyAI = new Guid("dde69c7d-ea9b-4e81-996f-2c0b80d41112");
}
