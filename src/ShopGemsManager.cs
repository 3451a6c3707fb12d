/*
 * Sets up the gem-pack buttons from the parallel arrays. It keeps them disabled behind a
 * not-initialized overlay until the store reports ready, then subscribes to the gem and chest
 * purchase events. Server custom data flag 0 enables a sale whose multiplier, float 0, is pushed
 * to the buttons and scales the gems granted. Taps map a button index to a product id. A gem
 * purchase adds scaled gems, plays effects and logs an analytics event. A chest purchase creates a
 * chest for the highest quest, opens it and shows the reward screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static BrivaVia.CustomData;
using static BrivaVia.Lantelin;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class ShopGemsManager : MonoBehaviour
{
    /// <summary>
    /// Indexed together with shopGemsButtons, so both arrays must be at least as long as the button
    /// array.
    /// </summary>
    public int[] gemsToGrant;
    public float[] prices;

    public ShopGemsButton[] shopGemsButtons;

    public GameObject shopNotInitialized;

    public AudioSource currencyAudio;
    public AudioSource buyAudio;

    private bool isNoteworthy;

    private float saleMultiplier = 1.0f;
    
    public bool IsNoteworthy
    {
        get { return isNoteworthy; }
        private set { isNoteworthy = value; }
    }

    public event Action NoteworthyEvent;

    void OnDestroy()
    {
        if (InAppMerchant.Instance != null)
        {
            InAppMerchant.Instance.GemsBoughtEvent -= GemsBought;
            InAppMerchant.Instance.ChestBoughtEvent -= ChestBought;
        }
    }

    public void Init()
    {
        for (int i = 0; i < shopGemsButtons.Length; i++)
        {
            shopGemsButtons[i].ButtonTapped += ShopButtonTapped;

            shopGemsButtons[i].ShopGemsIndex = i;
            shopGemsButtons[i].Gems = gemsToGrant[i];
            shopGemsButtons[i].Price = prices[i];
            // Buttons start at a multiplier of 1, hiding the sale badge until the custom data
            // arrives.
            shopGemsButtons[i].SaleMultiplier = saleMultiplier;

            // Stays disabled until CheckInAppMerchantInitialization re-enables every button.
            shopGemsButtons[i].GetComponent<Button>().interactable = false;
        }

        Social.Server.CustomData.CallActionAfterLoad(CustomDataLoaded);

        StartCoroutine(CheckInAppMerchantInitialization());
    }

    void CustomDataLoaded(CustomDataData data)
    {
        if (data != null)
        {
            // Unlike ShopChest, this marks the shop noteworthy whenever the flag is set, even with
            // a multiplier of 1. The field keeps the raw value for GemsBought, while each button
            // clamps its own copy to at least 1.
            if(data.custom_bools[0])// gem sale promotion
            {
                saleMultiplier = data.custom_floats[0];

                for (int i = 0; i < shopGemsButtons.Length; i++)
                {
                    shopGemsButtons[i].SaleMultiplier = saleMultiplier;
                }
                
                IsNoteworthy = true;
                if (NoteworthyEvent != null)
                {
                    NoteworthyEvent();
                }
            }
            else
            {
                IsNoteworthy = false;
            }
        }
    }

    IEnumerator CheckInAppMerchantInitialization()
    {
        shopNotInitialized.SetActive(true);
        
        while (!InAppMerchant.Instance.IsInitialized())
        {
            yield return new WaitForSeconds(1);
        }
        
        InAppMerchant.Instance.GemsBoughtEvent += GemsBought;
        InAppMerchant.Instance.ChestBoughtEvent += ChestBought;
        

        for (int i = 0; i < shopGemsButtons.Length; i++)
        {
            shopGemsButtons[i].GetComponent<Button>().interactable = true;
        }
        
        shopNotInitialized.SetActive(false);
    }

    /// <summary>
    /// Button order must match this index-to-product mapping. Indices outside 0 to 5 do nothing.
    /// </summary>
    void ShopButtonTapped(int index)
    {
        switch (index)
        {
            case 0:
                InAppMerchant.Instance.BuyProductID(InAppMerchant.Gems_500);
                break;
            case 1:
                InAppMerchant.Instance.BuyProductID(InAppMerchant.Gems_1200);
                break;
            case 2:
                InAppMerchant.Instance.BuyProductID(InAppMerchant.Gems_2500_Decoy);
                break;
            case 3:
                InAppMerchant.Instance.BuyProductID(InAppMerchant.Gems_2500);
                break;
            case 4:
                InAppMerchant.Instance.BuyProductID(InAppMerchant.Gems_6500);
                break;
            case 5:
                InAppMerchant.Instance.BuyProductID(InAppMerchant.Gems_14000);
                break;

            default:
                break;
        }
    }

    void GemsBought(int amount)
    {
        // Example: 1200 gems at a multiplier of 1.2 grants 1440, and that figure is also the one
        // logged to analytics.
        int finalAmount = Mathf.RoundToInt(saleMultiplier * amount);
        
        Currency.Gems.Amount += finalAmount;

        var particle = FastPoolManager.GetPool(7522, null, false).FastInstantiate<ParticleSystem>();

        particle.Play();

        currencyAudio.Play();
        buyAudio.Play();

        Analytics.CustomEvent("Gems.Source.InApp", new Dictionary<string, object>()
        {
            {"Amount", finalAmount}
        });
    }

    /// <summary>
    /// The chest size comes from the store event, and the chest level follows the player's highest
    /// quest.
    /// </summary>
    void ChestBought(int chestSizeID)
    {
        var chest = ChestFactory.Instance.CreateChest(chestSizeID, Player.Quests.HighestQuestNumber);
        chest.OpenChest();
        OverPanels.ChestRewardScreen.Show(chest);
    }
}
