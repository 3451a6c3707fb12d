/*
 * Shows a confirmation panel for buying a shop chest with gems. Show stores the chest size
 * definition and price, then Refresh fills the labels and enables the buy button from the current
 * gem balance. OpenNowTapped spends the gems, creates and opens a chest for the player's highest
 * quest, and hands it to the reward screen. Show must run before OpenNowTapped, since only Show
 * sets the definition and price.
 */
using System.Collections.Generic;
using static BrivaVia.Lantelin;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using DG.Tweening;

public class ShopChestPanel : MonoBehaviour
{
    public GameObject panel;
    public Text questText;
    public Text chestName;
    public Image chestImage;
    public Text cardsInChestText;
    public Text goldInChestText;
    public Text gemsInChestText;
    public Text priceText;
    public Color priceEnoughColor;
    public Color priceNotEnoughColor;
    public Button openNowButton;
    public AudioSource currencyAudio;
    public AudioSource buyAudio;

    private ChestSizeDefinition definition;
    private int price;

    public void Show(ChestSizeDefinition chestSizeDefinition, int price)
    {
        OverPanels.EnableOverPanel(false);
        definition = chestSizeDefinition;
        this.price = price;
        Refresh();
        panel.SetActive(true);
    }
    public void Hide()
    {
        OverPanels.DisableOverPanel();
        panel.SetActive(false);
    }

    private void Refresh()
    {
        questText.text = "Quest " + Player.Quests.HighestQuestNumber;
        chestName.text = definition.sizeName;
        chestImage.sprite = definition.image;
        // Only the card counts are boosted, each rounded to an integer; with min 10 and max 14 the
        // label reads 15-21, while the gold and gem ranges stay unboosted.
        float boost = Player.Profile.ChestBoosterBought ? 1.5f : 1;
        cardsInChestText.text = "Cards " + Utils.GetFormatedAmount(Mathf.RoundToInt(definition.numberOfCardsMin * boost)) + "-" + Utils.GetFormatedAmount(Mathf.RoundToInt(definition.numberOfCardsMax * boost));
        goldInChestText.text = Utils.GetFormatedAmount(definition.goldMin) + "-" + Utils.GetFormatedAmount(definition.goldMax);
        gemsInChestText.text = Utils.GetFormatedAmount(definition.gemsMin) + "-" + Utils.GetFormatedAmount(definition.gemsMax);
        priceText.text = Utils.GetFormatedAmount(price);
        // A balance exactly equal to the price counts as enough.
        priceText.color = Currency.Gems.Amount >= price ? priceEnoughColor : priceNotEnoughColor;
        openNowButton.interactable = Currency.Gems.Amount >= price;
    }

    public void OpenNowTapped()
    {
        // Refresh runs only in Show, so the balance is checked again in case it changed while the
        // panel was open.
        if (Currency.Gems.Amount >= price)
        {
            Currency.Gems.Amount -= price;
            Hide();
            currencyAudio.Play();
            buyAudio.Play();

            Chest chest = ChestFactory.Instance.CreateChest(definition.id, Player.Quests.HighestQuestNumber);
            chest.OpenChest();
            OverPanels.ChestRewardScreen.Show(chest);

            // Records the gems spent on this chest.
            Analytics.CustomEvent("Gems.Sink.ShopChest", new Dictionary<string, object> {{"Amount", price}});
        }
    }
}
