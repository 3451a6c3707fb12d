/*
 * Instantiates battle enemy prefabs under a given holder and destroys them, reached through the
 * Instance set in Awake, which OnDestroy clears only if it still points at this object.
 */
using UnityEngine;

public class CardFactory : MonoBehaviour
{
    public static CardFactory Instance { get; private set; }

    public BattleEnemy battleEnemyPrefab;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public BattleEnemy CreateBattleEnemy(Transform holder)
    {
        return Instantiate(battleEnemyPrefab, holder);
    }

    public void DestroyBattleEnemy(BattleEnemy battleEnemy)
    {
        Destroy(battleEnemy.gameObject);
    }
}
