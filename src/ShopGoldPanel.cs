/*
 * Shows a confirmation panel for exchanging gems for gold. Show stores both amounts and Refresh
 * fills the texts and enables the button from the gem balance. BuyTapped moves the currencies,
 * hides the panel, plays a pooled particle effect and sounds, and logs both sides of the trade.
 */
using System.Collections.Generic;
using static BrivaVia.Lantelin;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using DG.Tweening;

public class ShopGoldPanel : MonoBehaviour
{
    public GameObject panel;
    public Text reallyText;
    public Text goldText;
    public Button buyButton;
    public Text gemsPriceText;
    public Color enoughGemsColor;
    public Color notEnoughGemsColor;
    public AudioSource currencyAudio;
    public AudioSource buyAudio;

    private int goldToGrant;
    private int gemsPrice;

    public void Show(int goldToGrant, int gemsPrice)
    {
        OverPanels.EnableOverPanel(false);
        this.goldToGrant = goldToGrant;
        this.gemsPrice = gemsPrice;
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
        reallyText.text = "Do you really want to buy " + Utils.GetFormatedAmount(goldToGrant) + " gold for " + Utils.GetFormatedAmount(gemsPrice) + " gems?";
        goldText.text =  Utils.GetFormatedAmount(goldToGrant);
        gemsPriceText.text = Utils.GetFormatedAmount(gemsPrice);
        // A balance exactly equal to the price counts as enough.
        gemsPriceText.color = Currency.Gems.Amount >= gemsPrice ? enoughGemsColor : notEnoughGemsColor;
        buyButton.interactable = Currency.Gems.Amount >= gemsPrice;
    }

    public void BuyTapped()
    {
        // The balance is checked again because Refresh runs only when the panel is shown.
        if (Currency.Gems.Amount >= gemsPrice)
        {
            Currency.Gems.Amount -= gemsPrice;
            Currency.Gold.Amount += goldToGrant;
            Hide();
            
            // Takes a particle system from an object pool instead of creating a new one.
            FastPoolManager.GetPool(2123, null).FastInstantiate<ParticleSystem>().Play();

            currencyAudio.Play();
            buyAudio.Play();
            // Two events are logged, one for the gems spent and one for the gold gained.
            Analytics.CustomEvent("Gems.Sink.ShopGold", new Dictionary<string, object> {{"Amount", gemsPrice}});
            Analytics.CustomEvent("Gold.Source.Shop", new Dictionary<string, object> {{"Amount", goldToGrant}});
        }
    }
}
