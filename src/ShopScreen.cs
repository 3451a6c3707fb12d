/*
 * Coordinates the shop tab. Initialize runs once, from Start or the first selection: it subscribes
 * to the noteworthy events of four sections, then initializes all six. When the container selects
 * this screen's index, the cards reroll on a new game day and the check time is recorded;
 * otherwise the current state is reapplied. IsNoteworthy ORs the four sections, and their events
 * are relayed as one NoteworthyEvent.
 */
using System;
using static BrivaVia.Lantelin;
using UnityEngine;

public class ShopScreen : MonoBehaviour
{
    public ItemContainer container;
    public int containerIndex;
    public GameObject refreshTimeGO;
    public ShopCardManager shopCardManager;
    public ShopChestBooster shopChestBooster;
    public ShopChest shopChestNefrit;
    public ShopChest shopChestCrystal;
    public ShopGemsManager shopGemsManager;
    public ShopStarterPack shopStarterPack;

    /// <summary>
    /// Guards Initialize, since both Start and ItemSelected call it.
    /// </summary>
    private bool initialized;

    public bool IsNoteworthy
    {
        get { return shopGemsManager.IsNoteworthy || shopChestNefrit.IsNoteworthy || shopChestCrystal.IsNoteworthy || shopStarterPack.IsNoteworthy; }
    }

    public event Action NoteworthyEvent;

    void Initialize()
    {
        if (!initialized)
        {
            // Subscribing before the Init calls lets a NoteworthyEvent raised inside an Init reach
            // this screen's listeners.
            shopGemsManager.NoteworthyEvent += TriggerNoteworthyEvent;
            shopChestNefrit.NoteworthyEvent += TriggerNoteworthyEvent;
            shopChestCrystal.NoteworthyEvent += TriggerNoteworthyEvent;
            shopStarterPack.NoteworthyEvent += TriggerNoteworthyEvent;
            
            shopCardManager.Init();
            shopChestBooster.Init();
            shopChestNefrit.Init();
            shopChestCrystal.Init();
            shopGemsManager.Init();
            shopStarterPack.Init();

            initialized = true;
        }
    }

    void TriggerNoteworthyEvent()
    {
        if (NoteworthyEvent != null)
        {
            NoteworthyEvent();
        }
    }
    
    void Awake()
    {
        // Subscribed in Awake so a selection arriving before Start is still handled; ItemSelected
        // calls Initialize itself.
        container.ItemSelectedEvent += ItemSelected;
    }

	void Start()
	{
	    Initialize();
	}

    void ItemSelected(int index)
    {
        if (index == containerIndex)
        {
            Initialize();
            Refresh();
            refreshTimeGO.SetActive(true);
        }
    }

    void Refresh()
    {
        if (IsNewDay())
        {
            NewDayRefresh();
        }
        else
        {
            OldDayRefresh();
        }
    }

    bool IsNewDay()
    {
        return NextTimeChecker.ShopRefresh_Hours.IsNextGameDay();
    }

    void NewDayRefresh()
    {
        shopCardManager.NewDayRefresh();

        // Recording the check time after the reroll makes later selections on the same game day
        // take the old-day path.
        NextTimeChecker.ShopRefresh_Hours.SetCheckAtNow();
    }
    
    void OldDayRefresh()
    {
        shopCardManager.OldDayRefresh();
    }



    /// <summary>
    /// Rerolls without testing the day, and still resets the check time.
    /// </summary>
    public void CheatNextDay()
    {
        NewDayRefresh();
    }

}
