/*
 * Runs one battle scene. Awake publishes the Instance that cards and the AIs read. Start unpauses
 * battle time, subscribes to the deck's all-dead event and the avatar's health, then starts
 * dealing enemies and the player's first cards before the enemies and mana recharge begin.
 * Whichever comes first, the last enemy dying or the avatar's health reaching zero, ends the
 * battle once, reports the result to Player.Adventure and loads the main menu after
 * battleOverDelay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class BattleManager : MonoBehaviour
{
    public static BattleManager Instance { get; private set; }

    public EnemyDeck enemyDeck;
    public GainCardDealer dealer;
    public ManaManager manaManager;
    public ProjectileManager projectileManager;
    public BattleParticleManager particleManager;
    public CameraShaker cameraShaker;
    public BattleOverPanels overPanels;

    public float dealDelay = 0.2f;
    public float battleOverDelay = 2f;
    public string mainMenuScene = "MainMenu";

    private bool battleOver;

    #region MonoBehaviour

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        Services.BattleTime.Pause = false;
        enemyDeck.AllEnemiesDeadEvent += AllEnemiesDead;
        Player.AdventureAvatar.HealthChanged += AvatarHealthChanged;
        StartCoroutine(StartBattleCoroutine());
    }

    private void OnDestroy()
    {
        // Unsubscribing stops the avatar from calling into this manager once it is destroyed.
        if (Player.AdventureAvatar != null)
            Player.AdventureAvatar.HealthChanged -= AvatarHealthChanged;
        if (Instance == this)
            Instance = null;
    }

    #endregion

    #region Start

    private IEnumerator StartBattleCoroutine()
    {
        // Waiting one frame lets every object of the scene run its Start before anything is dealt.
        yield return null;
        yield return StartCoroutine(enemyDeck.DealEnemies(dealDelay));
        yield return StartCoroutine(dealer.DealInitCardsCoroutine(dealDelay));
        enemyDeck.StartBattle();
        manaManager.StartManaRecharging();
    }

    #endregion

    #region End

    private void AllEnemiesDead()
    {
        EndBattle(true);
    }

    private void AvatarHealthChanged(int oldValue, int health)
    {
        if (health <= 0)
            EndBattle(false);
    }

    private void EndBattle(bool won)
    {
        // Keeps a second trigger, such as the avatar dying in the same frame the last enemy falls,
        // from reporting the result twice.
        if (battleOver)
            return;
        battleOver = true;

        manaManager.PauseManaRecharging();
        if (won){
            Player.Adventure.BattleWon();
        }else{
            Player.Adventure.BattleLost();
            enemyDeck.DespawnAllEnemies();
        }
        StartCoroutine(ReturnToMainMenuCoroutine());
    }

    private IEnumerator ReturnToMainMenuCoroutine()
    {
        yield return new WaitForSeconds(battleOverDelay);
        SceneManager.LoadScene(mainMenuScene);
    }

    #endregion
}
