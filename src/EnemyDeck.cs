/*
 * Holds battle enemies in slots tied to card holders, deals them from the adventure's enemy pack
 * and raises AllEnemiesDeadEvent once none remain alive. When a spawned enemy's death-animation
 * event fires, its slot is cleared, the enemy is destroyed and the deck checks whether all enemies
 * are dead. Fixed tables give each slot's neighbors and blockers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyDeck : MonoBehaviour {
    public Transform[] cardHolders;
    public AudioSource cardSpawnAudio;
    private BattleEnemy[] enemies;
    public System.Action AllEnemiesDeadEvent;
    public EnemyPack testPack;
    /// <summary>
    /// Slots form two rows of four, with 0-3 above 4-7. Each entry lists orthogonal neighbors; for
    /// example, slot 1 touches 0, 2 and 5.
    /// </summary>
    private int[][] adjacent4Enemies = new int[][]{
        new int[]{1, 4}, new int[]{0, 2, 5}, new int[]{1, 3, 6}, new int[]{2, 7}, 
        new int[]{0, 5}, new int[]{1, 4, 6}, new int[]{2, 5, 7}, new int[]{3, 6},
    };
    /// <summary>
    /// Same grid including diagonals: slot 0 touches 1, 4 and 5.
    /// </summary>
    private int[][] adjacent8Enemies = new int[][]{
        new int[]{1, 4, 5}, new int[]{0, 2, 4, 5, 6}, new int[]{1, 3, 5, 6, 7}, new int[]{2, 6, 7},
        new int[]{0, 1, 5}, new int[]{0, 1, 2, 4, 6}, new int[]{1, 2, 3, 5, 7}, new int[]{2, 3, 6},
    };
    /// <summary>
    /// A slot in row 0-3 is blocked by the slots directly and diagonally in front of it in row 4-7;
    /// for example, slot 1 is blocked by 4, 5 and 6. Slots 4-7 are never blocked.
    /// </summary>
    private int[][] blockingEnemies = new int[][]{
        new int[]{4, 5}, new int[]{4, 5, 6}, new int[]{5, 6, 7}, new int[]{6, 7}, 
        new int[]{}, new int[]{}, new int[]{}, new int[]{},
    };

    public BattleEnemy[] Enemies{
        get{ return enemies; }
    }

    #region Start

    private void Start ()
    {
        enemies = new BattleEnemy[cardHolders.Length];
    }

    public IEnumerator DealEnemies(float delay)
    {
        for (int i = 0; i < cardHolders.Length; i++){
            // Expects the pack's enemies array to have at least as many entries as there are card
            // holders. A null entry leaves its slot empty and skips the delay.
            EnemyDefinition enemy = Player.Adventure.EnemyPack.enemies[i];
            if (enemy != null){
                yield return new WaitForSeconds(delay);
                SpawnEnemy(enemy, i);
                cardSpawnAudio.pitch = Random.Range(0.5f, 0.6f);
                cardSpawnAudio.Play();
            }
        }
    }

    #endregion

    #region Spawn

    public BattleEnemy SpawnEnemy(EnemyDefinition definition, int index)
    {
        // An occupied slot is left alone and null is returned, so callers must check the result.
        if (enemies[index] == null){
            BattleEnemy battleEnemy = CardFactory.Instance.CreateBattleEnemy(cardHolders[index]);
            battleEnemy.Definition = definition;
            battleEnemy.DeckIndex = index;
            battleEnemy.OnSpawn();
            battleEnemy.OnDeathAnimDoneEvent += BattleCardDied;
            enemies[index] = battleEnemy;
            return battleEnemy;
        }else
            return null;
    }

    private void BattleCardDied(BattleEnemy enemy)
    {
        // Clearing the slot first lets CheckForAllDead and the empty-spot queries see it as free.
        enemies[enemy.DeckIndex] = null;
        enemy.OnDeathAnimDoneEvent -= BattleCardDied;
        CardFactory.Instance.DestroyBattleEnemy(enemy);
        CheckForAllDead();
    }

    #endregion

    #region End

    public void CheckForAllDead()
    {
        if (AreAllEnemiesDead())
            if (AllEnemiesDeadEvent != null)
                AllEnemiesDeadEvent();
    }

    private bool AreAllEnemiesDead()
    {
        for (int i = 0; i < enemies.Length; i++){
            // Null slots count as dead, so an empty deck reports all dead.
            if (enemies[i] != null && !enemies[i].IsDead)
                return false;
        }
        return true;
    }

    public void StartBattle()
    {
        for (int i = 0; i < enemies.Length; i++){
            if (enemies[i] != null)
                enemies[i].StartBattle();
        }
    }

    public void DespawnAllEnemies()
    {
        for (int i = 0; i < enemies.Length; i++){
            // Each remaining enemy is hit for its full HP, with both flags false, rather than
            // being removed from its slot here.
            if (enemies[i] != null)
                enemies[i].GotHit(enemies[i].HP, false,false);
        }
    }

    #endregion

    #region Adjacency

    public List<BattleEnemy> GetAdjacent4Enemies(int myIndex)
    {
        return GetAdjacentEnemies(adjacent4Enemies, myIndex);
    }

    public List<BattleEnemy> GetAdjacent8Enemies(int myIndex)
    {
        return GetAdjacentEnemies(adjacent8Enemies, myIndex);
    }

    private List<BattleEnemy> GetAdjacentEnemies(int[][] adjacentMap, int myIndex)
    {
        List<BattleEnemy> adjacents = new List<BattleEnemy>();
        // Dead enemies still occupying a slot are skipped.
        foreach (int i in adjacentMap[myIndex]){
            if (Enemies[i] != null && !Enemies[i].IsDead)
                adjacents.Add(Enemies[i]);
        }
        return adjacents;
    }

    public List<int> GetAdjacent4EmptySpots(int myIndex)
    {
        return GetAdjacentEmptySpots(adjacent4Enemies, myIndex);
    }

    public List<int> GetAdjacent8EmptySpots(int myIndex)
    {
        return GetAdjacentEmptySpots(adjacent8Enemies, myIndex);
    }

    private List<int> GetAdjacentEmptySpots(int[][] adjacentMap, int myIndex)
    {
        List<int> adjacents = new List<int>();
        foreach (int i in adjacentMap[myIndex]){
            // Any occupant, dead or alive, makes the spot count as taken.
            if (Enemies[i] == null)
                adjacents.Add(i);
        }
        return adjacents;
    }

    #endregion

    #region Blocking

    public bool IsEnemyBlocked(int myIndex)
    {
        foreach (int i in blockingEnemies[myIndex]){
            // Any occupant, even a dead one, still blocks.
            if (Enemies[i] != null)
                return true;
        }
        return false;
    }

    #endregion
}
