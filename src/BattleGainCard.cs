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
        if (enemy.IsDead || BattleManager.Instance.enemyDeck.IsEnemyBlocked(enemy.DeckIndex)
            || BattleManager.Instance.manaManager.Mana < Definition.manaCost)
            return;

        BattleManager.Instance.manaManager.SpendMana(Definition.manaCost);
        enemy.GotHit(Definition.damage);
        if (CardWasPlayed != null)
            CardWasPlayed(this);
    }

    #endregion
}
