/*
 * Mirrors the mana manager's fractional mana value onto an energy bar, rounded to an integer, on
 * start and on every change.
 */
using UnityEngine;

public class ManaBar: MonoBehaviour
{
    public EnergyBar manaBar;

    private void Start()
    {
        BattleManager.Instance.manaManager.ManaBitChangedEvent += Refresh;
        Refresh(BattleManager.Instance.manaManager.ManaBit);
    }

    private void Refresh(float manaBit)
    {
        manaBar.valueCurrent = Mathf.RoundToInt(manaBit);
    }
}
