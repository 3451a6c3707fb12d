/*
 * Tracks battle mana as whole points plus a fractional ManaBit worth 100 per point, refilling
 * while the component is enabled. Enabling starts recharge and disabling pauses it. Spending
 * lowers both values together, and each property raises its event only on an actual change.
 */
using UnityEngine;
using System;

public class ManaManager : MonoBehaviour {

    private int startingMana = 5;
    /// <summary>
    /// ManaBit gained per second of battle time, which is half a mana point per second.
    /// </summary>
    private float rechargeSpeed = 50f; // per second

    private int mana;
    private float manaBit;

    public event Action<int> ManaChangedEvent;
    public event Action<int> ManaRechargedEvent;
    public event Action<float> ManaBitChangedEvent;

    public int Mana{
        get{ return mana;}
        private set{
            if (mana != value){
                mana = value;
                if (ManaChangedEvent != null)
                    ManaChangedEvent(mana);
            }
        }
    }

    public float ManaBit{
        get{ return manaBit; }
        private set{
            if (manaBit != value){
                manaBit = value;
                if (ManaBitChangedEvent != null)
                    ManaBitChangedEvent(manaBit);
            }
        }
    }

    private void Start()
    {
        ManaBit = 100f * startingMana;
        this.Mana = startingMana;

        // Recharge stays off after setup until StartManaRecharging is called.
        PauseManaRecharging();
    }

    #region Start, pause

    public void StartManaRecharging()
    {
        this.enabled = true;
    }

    public void PauseManaRecharging()
    {
        this.enabled = false;
    }

    #endregion

    #region Recharge

    private void Update()
    {
        // Recharge stops once mana reaches 10.
        if (Mana < 10){ 
            ManaBit += Services.BattleTime.tpf * rechargeSpeed;
            // Example: a ManaBit of 735 floors to 7 mana.
            int newMana = Mathf.FloorToInt(ManaBit / 100f);
            if (newMana != Mana){
                Mana = newMana;
                if (ManaRechargedEvent != null)
                    ManaRechargedEvent(Mana);
            }
        }
    }

    #endregion

    #region Spend

    public void SpendMana(int amount)
    {
        // Spending more than is available does nothing.
        if (this.Mana >= amount){
            this.ManaBit -= 100f * amount;
            this.Mana -= amount;
        }
    }

    #endregion
}
