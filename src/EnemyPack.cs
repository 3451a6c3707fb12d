using UnityEngine;

[CreateAssetMenu()]
public class EnemyPack : ScriptableObject
{
	// One slot per card holder of the battle's EnemyDeck, null where the slot is empty.
	public EnemyDefinition[] enemies = new EnemyDefinition[8];
}
