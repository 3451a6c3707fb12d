/*
 * Displays one gain card in battle and applies it to an enemy when played. Setting Definition
 * refreshes the image, name, cost and damage texts. PlayOnEnemy checks the target and the mana
 * through BattleManager's shared instance, spends the cost and deals the damage with a possible
 * crit. It then applies each status effect whose duration is positive and raises CardWasPlayed so
 * the owner can react.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BattleGainCard : MonoBehaviour
{
    public Image cardImage;
    public Text nameText;
    public Text manaCostText;
    public Text damageText;
    public Animator anim;

    public event Action<BattleGainCard> CardWasPlayed;

    private GainCardDefinition definition;
    public GainCardDefinition Definition{
        get{ return definition; }
        set{
            definition = value;
            Refresh();
        }
    }

    private void Refresh()
    {
        cardImage.sprite = Definition.image;
        nameText.text = Definition.name;
        manaCostText.text = "" + Definition.manaCost;
        damageText.text = "" + Definition.damage;
    }

    public void PlayGainedAnim()
    {
        anim.Play("Gained", -1, 0f);
    }

    #region Play

    public void PlayOnEnemy(BattleEnemy enemy)
    {
        // A dead or blocked target or too little mana makes the play do nothing: no mana is spent
        // and CardWasPlayed is not raised.
        if (enemy.IsDead || BattleManager.Instance.enemyDeck.IsEnemyBlocked(enemy.DeckIndex)
            || BattleManager.Instance.manaManager.Mana < Definition.manaCost)
            return;

        BattleManager.Instance.manaManager.SpendMana(Definition.manaCost);
        // Random.value lies in 0..1, so a critChance of 0.25 crits about one play in four and 0
        // never crits.
        bool crit = UnityEngine.Random.value < Definition.critChance;
        enemy.GotHit(Definition.damage, crit);
        if (Definition.stunDuration > 0f)
            enemy.ActivateStun(Definition.stunDuration, Definition.stunImage);
        if (Definition.slowDuration > 0f)
            enemy.ActivateSlow(Definition.slowSpeedMultiplier, Definition.slowDuration, Definition.slowImage);
        if (Definition.crippledDuration > 0f)
            enemy.ActivateCrippled(Definition.crippledDamageMultiplier, Definition.crippledDuration, Definition.crippledImage);
        if (Definition.dotDuration > 0f){
            // Only the nonstackable call receives dotID; the stackable one gets the same values
            // without it.
            if (Definition.dotStackable)
                enemy.ActivateStackableDOT(Definition.dotDamagePerTick, Definition.dotTickDuration, Definition.dotDuration, Definition.dotImage,
                    Definition.dotHealsPlayer, Definition.dotHealAmount, Definition.dotCritChance);
            else
                enemy.ActivateNonstackableDOT(Definition.dotID, Definition.dotDamagePerTick, Definition.dotTickDuration, Definition.dotDuration, Definition.dotImage,
                    Definition.dotHealsPlayer, Definition.dotHealAmount, Definition.dotCritChance);
        }
        if (CardWasPlayed != null)
            CardWasPlayed(this);
    }

    #endregion
}
