/*
 * Runs the three-slot daily card offer. It picks three cards with distinct ids, counts how many of
 * each the player has bought, prices each next card linearly, and saves the ids and counts. Init
 * routes each slot's tap to the buy panel, passing callbacks that take a slot number from 1 to 3.
 * It also subscribes to the panel's purchase event, then loads saved state. NewDayRefresh rerolls
 * the cards, resets the counts and saves. OldDayRefresh pushes the loaded or current state back
 * into the slots. Two dirty flags decide which key groups Save writes.
 */
using static BrivaVia.Lantelin;
using UnityEngine;

public class ShopCardManager : MonoBehaviour
{
    /// <summary>
    /// Per-slot, per-day cap on purchases. GetCardsAvailable subtracts the slot's bought count from
    /// it.
    /// </summary>
    private const int MAX_CARDS_TO_BUY = 100;
    public ShopCardSlot slot1;
    public ShopCardSlot slot2;
    public ShopCardSlot slot3;
    public AudioSource currencyAudio;
    private int card1BoughtCount;
    private int card2BoughtCount;
    private int card3BoughtCount;
    /// <summary>
    /// Both flags start true, so the first Save writes ids and counts even if nothing changed since
    /// loading.
    /// </summary>
    private bool cardsAreDirty = true;
    private bool boughtCountsAreDirty = true;
    /// <summary>
    /// The price rises linearly: with 3 cards already bought, the next costs 5 + 3 * 5 = 20.
    /// </summary>
    private int initPrice = 5;
    private int stepPrice = 5;


    public void Init()
    {
        slot1.SlotTappedEvent += SlotTapped_1;
        slot2.SlotTappedEvent += SlotTapped_2;
        slot3.SlotTappedEvent += SlotTapped_3;
        // The panel reports each purchase back through CardsBought with the slot number and the
        // number of cards bought.
        OverPanels.ShopBuyCardPanel.CardsBoughtEvent += CardsBought;
        // Load runs after the subscriptions. It sets only Definitions, which redraw through the
        // setter; Price and SoldOut are set later by NewDayRefresh or OldDayRefresh.
        Load();
    }

    private void SlotTapped_1()
    {
        // The callbacks read the bought counts when the panel calls them, so prices shown after a
        // purchase reflect the new count.
        OverPanels.ShopBuyCardPanel.Show(slot1.Definition, 1,
            GetNextPrice1BySlot, GetNextPrice100BySlot, GetCardsLeftBySlot);
    }

    private void SlotTapped_2()
    {
        OverPanels.ShopBuyCardPanel.Show(slot2.Definition, 2,
            GetNextPrice1BySlot, GetNextPrice100BySlot, GetCardsLeftBySlot);
    }

    private void SlotTapped_3()
    {
        OverPanels.ShopBuyCardPanel.Show(slot3.Definition, 3,
            GetNextPrice1BySlot, GetNextPrice100BySlot, GetCardsLeftBySlot);
    }

    public void NewDayRefresh()
    {
        // All three draws use the pool for the player's highest quest number. The redraw loops
        // below need that pool to hold at least three distinct card ids, or they keep drawing.
        var def1 = ChestFactory.Instance.questicityManager.GetChestQuesticityByQuestNumber(
            Player.Quests.HighestQuestNumber).GetRandomAvailableCard();
        GainCardDefinition def2;
        do
        {
            def2 = ChestFactory.Instance.questicityManager.GetChestQuesticityByQuestNumber(
                Player.Quests.HighestQuestNumber).GetRandomAvailableCard();
        } while (def2.id == def1.id);

        GainCardDefinition def3;
        do
        {
            def3 = ChestFactory.Instance.questicityManager.GetChestQuesticityByQuestNumber(
                Player.Quests.HighestQuestNumber).GetRandomAvailableCard();
        } while (def3.id == def1.id || def3.id == def2.id);
        

        // Counts are zeroed before pricing, so every slot starts at price 5 with 100 left and is
        // not sold out.
        card1BoughtCount = 0;
        card2BoughtCount = 0;
        card3BoughtCount = 0;

        slot1.Definition = def1;
        slot2.Definition = def2;
        slot3.Definition = def3;

        slot1.Price = GetNextPrice(card1BoughtCount);
        slot2.Price = GetNextPrice(card2BoughtCount);
        slot3.Price = GetNextPrice(card3BoughtCount);


        slot1.SoldOut = GetCardsAvailable(card1BoughtCount) <= 0;
        slot2.SoldOut = GetCardsAvailable(card2BoughtCount) <= 0;
        slot3.SoldOut = GetCardsAvailable(card3BoughtCount) <= 0;
        
        // Both flags are raised so Save writes the new ids together with the zeroed counts.
        cardsAreDirty = true;
        boughtCountsAreDirty = true;
        Save();
    }

    public void OldDayRefresh()
    {
        // Self-assignment runs the Definition setter, which calls RefreshCard and redraws the
        // image, name and collection progress.
        slot1.Definition = slot1.Definition;
        slot2.Definition = slot2.Definition;
        slot3.Definition = slot3.Definition;

        slot1.Price = GetNextPrice(card1BoughtCount);
        slot2.Price = GetNextPrice(card2BoughtCount);
        slot3.Price = GetNextPrice(card3BoughtCount);
        
        slot1.SoldOut = GetCardsAvailable(card1BoughtCount) <= 0;
        slot2.SoldOut = GetCardsAvailable(card2BoughtCount) <= 0;
        slot3.SoldOut = GetCardsAvailable(card3BoughtCount) <= 0;
    }


    /// <summary>
    /// The result goes negative if a count passes 100, which is why callers test for &lt;= 0 and
    /// not == 0.
    /// </summary>
    private int GetCardsAvailable(int boughtCardsCount)
    {
        return MAX_CARDS_TO_BUY - boughtCardsCount;
    }

    private int GetNextPrice(int boughtCardsCount)
    {
        return initPrice + boughtCardsCount * stepPrice;
    }

    /// <summary>
    /// Sums the prices of all remaining cards, not always 100 of them. With 0 bought it gives 100 *
    /// 5 + 5 * 4950 = 25250. With 98 bought it gives 495 + 500 = 995. With none left it returns 0.
    /// </summary>
    private int GetNextPrice100(int boughtCardsCount)
    {
        var cardsLeft = GetCardsAvailable(boughtCardsCount);
        var result = 0;
        for(int i = 0; i < cardsLeft; ++i)
        {
            result += GetNextPrice(boughtCardsCount + i);
        }

        return result;
    }

    /// <summary>
    /// Unknown slot numbers are logged and get a fixed high price instead of an exception.
    /// </summary>
    private int GetNextPrice1BySlot(int slotNumber)
    {
        switch (slotNumber)
        {
            case 1:
                return GetNextPrice(card1BoughtCount);
            case 2:
                return GetNextPrice(card2BoughtCount);
            case 3:
                return GetNextPrice(card3BoughtCount);
            default:
                Debug.LogError("Unknown slot number: " + slotNumber);
                return 9999;
        }
    }

    private int GetNextPrice100BySlot(int slotNumber)
    {
        switch (slotNumber)
        {
            case 1:
                return GetNextPrice100(card1BoughtCount);
            case 2:
                return GetNextPrice100(card2BoughtCount);
            case 3:
                return GetNextPrice100(card3BoughtCount);
            default:
                Debug.LogError("Unknown slot number: " + slotNumber);
                return 999999;
        }
    }
    
    private int GetCardsLeftBySlot(int slotNumber)
    {
        switch (slotNumber)
        {
            case 1:
                return GetCardsAvailable(card1BoughtCount);
            case 2:
                return GetCardsAvailable(card2BoughtCount);
            case 3:
                return GetCardsAvailable(card3BoughtCount);
            default:
                Debug.LogError("Unknown slot number: " + slotNumber);
                return 999999;
        }
    }
    
    /// <summary>
    /// Grants the cards, raises the slot's count, reprices, redraws the progress bar for the new
    /// collection amount, and marks the slot sold out once the count reaches 100. Example: slot 2
    /// at 10 bought, buying 5, moves to 15 with a next price of 80.
    /// </summary>
    private void CardsBought(int slotNumber, int cardsBought)
    {
        switch (slotNumber)
        {
            case 1:
                Player.Cards.AddCardToCollection(slot1.Definition.id, cardsBought, true);
                card1BoughtCount += cardsBought;
                slot1.Price = GetNextPrice(card1BoughtCount);
                slot1.RefreshCard();
                slot1.SoldOut = GetCardsAvailable(card1BoughtCount) <= 0;
                break;
            case 2:
                Player.Cards.AddCardToCollection(slot2.Definition.id, cardsBought, true);
                card2BoughtCount += cardsBought;
                slot2.Price = GetNextPrice(card2BoughtCount);
                slot2.RefreshCard();
                slot2.SoldOut = GetCardsAvailable(card2BoughtCount) <= 0;
                break;
            case 3:
                Player.Cards.AddCardToCollection(slot3.Definition.id, cardsBought, true);
                card3BoughtCount += cardsBought;
                slot3.Price = GetNextPrice(card3BoughtCount);
                slot3.RefreshCard();
                slot3.SoldOut = GetCardsAvailable(card3BoughtCount) <= 0;
                break;
            default:
                Debug.LogError("Unknown slot number: " + slotNumber);
                break;
        }

        // Reached for unknown slot numbers as well, so the sound and the save still happen after
        // the logged error.
        currencyAudio.Play();
        
        boughtCountsAreDirty = true;
        Save();
    }

    


    #region Save & Load

    /// <summary>
    /// Writes only the dirty groups. A null Definition skips its key, which leaves any earlier
    /// saved id in place. Both flags are cleared afterwards in every case.
    /// </summary>
    public void Save()
    {
        if (cardsAreDirty)
        {
            if (slot1.Definition != null)
            {
                Saver.Game.Save(slot1.Definition.id, "Shop.CardId_1");
            }

            if (slot2.Definition != null)
            {
                Saver.Game.Save(slot2.Definition.id, "Shop.CardId_2");
            }

            if (slot3.Definition != null)
            {
                Saver.Game.Save(slot3.Definition.id, "Shop.CardId_3");
            }
        }

        if (boughtCountsAreDirty)
        {
            Saver.Game.Save(card1BoughtCount, "Shop.CardBought_1");
            Saver.Game.Save(card2BoughtCount, "Shop.CardBought_2");
            Saver.Game.Save(card3BoughtCount, "Shop.CardBought_3");
        }

        cardsAreDirty = false;
        boughtCountsAreDirty = false;
    }

    /// <summary>
    /// Every key is optional. A missing id leaves that slot's Definition unchanged, and a missing
    /// count leaves the field at its current value, 0 on a fresh instance. Saved ids are resolved
    /// back to definitions through gainCardsManager.
    /// </summary>
    public void Load()
    {

        if (Saver.Game.Exists("Shop.CardId_1"))
        {
            var cardId = Saver.Game.Load<int>("Shop.CardId_1");
            slot1.Definition = Player.Cards.gainCardsManager.GetGainCardByID(cardId);
        }

        if (Saver.Game.Exists("Shop.CardId_2"))
        {
            var cardId = Saver.Game.Load<int>("Shop.CardId_2");
            slot2.Definition = Player.Cards.gainCardsManager.GetGainCardByID(cardId);
        }

        if (Saver.Game.Exists("Shop.CardId_3"))
        {
            var cardId = Saver.Game.Load<int>("Shop.CardId_3");
            slot3.Definition = Player.Cards.gainCardsManager.GetGainCardByID(cardId); 
        }

        if (Saver.Game.Exists("Shop.CardBought_1"))
        {
            card1BoughtCount = Saver.Game.Load<int>("Shop.CardBought_1");
        }

        if (Saver.Game.Exists("Shop.CardBought_2"))
        {
            card2BoughtCount = Saver.Game.Load<int>("Shop.CardBought_2");
        }

        if (Saver.Game.Exists("Shop.CardBought_3"))
        {
            card3BoughtCount = Saver.Game.Load<int>("Shop.CardBought_3");
        }
    }

    #endregion
}
