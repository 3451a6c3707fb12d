/*
 * Asks whether to buy a shop slot's card for gold: one card at the slot's next price, or every
 * card left at the sum of their prices. The slot's prices and cards left come from the shop
 * through the three functions given to Show. A purchase takes the gold and raises
 * CardsBoughtEvent(slotNumber, cardsBought).
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static BrivaVia.Lantelin;

public class ShopBuyCardPanel : MonoBehaviour
{
    public GameObject panel;
    public Image cardImage;
    public Text cardName;
    public Text cardsLeftText;
    public Button buy1Button;
    public Text buy1PriceText;
    public Button buyAllButton;
    public Text buyAllPriceText;
    public Text buyAllAmountText;
    public Color enoughGoldColor;
    public Color notEnoughGoldColor;

    public event Action<int, int> CardsBoughtEvent;

    private GainCardDefinition definition;
    private int slotNumber;
    private Func<int, int> getNextPrice1;
    private Func<int, int> getNextPriceAll;
    private Func<int, int> getCardsLeft;

    /// <summary>
    /// The slot and its three functions are stored before Refresh, because Refresh calls them. The
    /// over-panel camera turns on while the menu camera stays on, and Hide turns the over-panel
    /// camera back off.
    /// </summary>
    public void Show(GainCardDefinition definition, int slotNumber, Func<int, int> getNextPrice1, Func<int, int> getNextPriceAll, Func<int, int> getCardsLeft)
    {
        OverPanels.EnableOverPanel(false);
        this.definition = definition;
        this.slotNumber = slotNumber;
        this.getNextPrice1 = getNextPrice1;
        this.getNextPriceAll = getNextPriceAll;
        this.getCardsLeft = getCardsLeft;
        Refresh();
        panel.SetActive(true);
    }

    public void Hide()
    {
        OverPanels.DisableOverPanel();
        panel.SetActive(false);
    }

    /// <summary>
    /// Prices and the count are asked from the shop again on each call. A buy button is usable only
    /// with at least one card left and gold at or above its price. A price text shows the
    /// not-enough colour whenever gold is short, even when no cards are left.
    /// </summary>
    private void Refresh()
    {
        int price1 = getNextPrice1(slotNumber);
        int priceAll = getNextPriceAll(slotNumber);
        int cardsLeft = getCardsLeft(slotNumber);

        cardImage.sprite = definition.image;
        cardName.text = definition.name;
        cardsLeftText.text = "Cards left " + cardsLeft.GetFormatedAmount();
        buy1PriceText.text = price1.GetFormatedAmount();
        buy1PriceText.color = Currency.Gold.Amount >= price1 ? enoughGoldColor : notEnoughGoldColor;
        buy1Button.interactable = cardsLeft > 0 && Currency.Gold.Amount >= price1;
        buyAllAmountText.text = "x" + cardsLeft.GetFormatedAmount();
        buyAllPriceText.text = priceAll.GetFormatedAmount();
        buyAllPriceText.color = Currency.Gold.Amount >= priceAll ? enoughGoldColor : notEnoughGoldColor;
        buyAllButton.interactable = cardsLeft > 0 && Currency.Gold.Amount >= priceAll;
    }

    public void Buy1Tapped()
    {
        Buy(1, getNextPrice1(slotNumber));
    }

    public void BuyAllTapped()
    {
        // The count is read again at tap time instead of being taken from the last Refresh.
        Buy(getCardsLeft(slotNumber), getNextPriceAll(slotNumber));
    }

    /// <summary>
    /// This repeats Refresh's check, so a tap with too little gold or no cards left pays nothing.
    /// After the CardsBoughtEvent listeners run, the shop is asked again how many cards are left.
    /// With some left the panel refreshes its texts; with none, for example after buying all 3 once
    /// the listener has taken them from the slot, the panel hides and the cameras are restored.
    /// </summary>
    private void Buy(int cards, int price)
    {
        if (cards > 0 && Currency.Gold.Amount >= price)
        {
            Currency.Gold.Amount -= price;
            if (CardsBoughtEvent != null)
            {
                CardsBoughtEvent(slotNumber, cards);
            }

            if (getCardsLeft(slotNumber) > 0)
            {
                Refresh();
            }
            else
            {
                Hide();
            }
        }
    }
}
