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
        BattleEnemy battleEnemy = (BattleEnemy)Instantiate(battleEnemyPrefab);
        battleEnemy.transform.SetParent(holder, false);
        battleEnemy.transform.localPosition = Vector3.zero;
        return battleEnemy;
    }

    public void DestroyBattleEnemy(BattleEnemy battleEnemy)
    {
        Destroy(battleEnemy.gameObject);
    }
}
