/*
 * A single card tile in the shop. It holds the offered card, its gold price and its sold-out
 * state, and each property setter redraws its own part of the UI. The price colour follows the
 * player's gold through a CurrencyChanged subscription made in Start and removed in OnDestroy.
 * Taps are forwarded as SlotTappedEvent, which ShopCardManager maps to a slot number.
 */
using static BrivaVia.Lantelin;
using System;
using UnityEngine;
using UnityEngine.UI;


public class ShopCardSlot : MonoBehaviour
{
    public Image cardImage;
    public Text cardName;
    public EnergyBar progressBar;
    public Text progressText;
    public Text priceText;
    public Button slotButton;
    public Color enoughGoldPriceColor;
    public Color notEnoughGoldPriceColor;
    public GameObject soldOutGO;

    private GainCardDefinition definition;
    private int price;
    private bool soldOut;

    /// <summary>
    /// The setter calls RefreshCard, which reads fields of the definition, so it expects a card and
    /// not null.
    /// </summary>
    public GainCardDefinition Definition
    {
        get { return definition; }

        set
        {
            definition = value;
            RefreshCard();
        }
    }

    public int Price
    {
        get { return price; }

        set
        {
            price = value;
            RefreshPrice();
        }
    }

    public bool SoldOut
    {
        get { return soldOut; }

        set
        {
            soldOut = value;
            RefreshSoldOut();
        }
    }

    public event Action SlotTappedEvent;


    void Start()
    {
        if (Currency != null)
        {
            Currency.Gold.CurrencyChanged += RefreshPrice;
        }
    }

    void OnDestroy()
    {
        if (Currency != null)
        {
            Currency.Gold.CurrencyChanged -= RefreshPrice;
        }
    }
    
    /// <summary>
    /// Public so the manager can redraw after a purchase changes collection progress. An owned card
    /// shows current/max toward its next level; an unowned card shows a fixed 0/1.
    /// </summary>
    public void RefreshCard()
    {
        cardImage.sprite = Definition.image;
        cardName.text = Definition.name;
        
        if (Player.Cards.CardsInCollection.ContainsKey(Definition.id))
        {
            progressBar.valueMin = 0;
            progressBar.valueMax = Player.Cards.GetCurrentCardLevelAmountMax(Definition.id);
            progressBar.valueCurrent = Player.Cards.GetCurrentCardLevelAmountCurrent(Definition.id);

            progressText.text = Player.Cards.GetCurrentCardLevelAmountCurrent(Definition.id) 
                                + "/" + Player.Cards.GetCurrentCardLevelAmountMax(Definition.id);
        }
        else
        {
            progressBar.valueMin = 0;
            progressBar.valueMax = 1;
            progressBar.valueCurrent = 0;

            progressText.text = "0/1";
        }
    }
    
    private void RefreshPrice()
    {
        priceText.text = Price.GetFormatedAmount();
        // The price shows the enough-gold colour when the player's gold is at least the price,
        // equal included.
        priceText.color = (Currency.Gold.Amount >= Price) ? enoughGoldPriceColor : notEnoughGoldPriceColor;
    }

    private void RefreshSoldOut()
    {
        soldOutGO.SetActive(SoldOut);
        // Sold out both shows the overlay and disables the button, so the tile can no longer open
        // the buy panel.
        slotButton.interactable = !SoldOut;
    }



    public void SlotTapped()
    {
        if (SlotTappedEvent != null)
        {
            SlotTappedEvent();
        }
    }
}
