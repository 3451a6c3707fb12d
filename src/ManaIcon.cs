/*
 * Shows the current mana count and plays an animation and sound whenever recharging raises mana,
 * using the mana manager's events hooked in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaIcon : MonoBehaviour {

    public Text text;
    public Animator manaCounterAnim;
    public AudioSource rechargeAudio;

    private void Start()
    {
        BattleManager.Instance.manaManager.ManaChangedEvent += RefreshMana;
        BattleManager.Instance.manaManager.ManaRechargedEvent += ManaRecharged;
        RefreshMana(BattleManager.Instance.manaManager.Mana);
    }

    private void RefreshMana(int mana)
    {
        text.text = "" + mana;
    }

    private void ManaRecharged(int mana)
    {
        // Layer -1 and time 0 restart the animation from its beginning on each recharge.
        manaCounterAnim.Play("ManaIncreased", -1, 0f);
        rechargeAudio.pitch = Random.Range(0.9f, 1.1f);
        rechargeAudio.Play();
    }
}
