/*
 * One gem-pack button. Setting Gems or Price updates its label. Setting SaleMultiplier clamps it
 * to at least 1 and shows or hides a badge with the bonus gems. A tap raises ButtonTapped with the
 * button's index.
 */
using System;
using static BrivaVia.Lantelin;
using UnityEngine;
using UnityEngine.UI;


public class ShopGemsButton : MonoBehaviour
{
    public UnityEngine.UI.Text gemsAmountText;
    public UnityEngine.UI.Text priceText;
    public Text extraSaleGemsText;
    public GameObject saleGO;

    private int shopGemsIndex;

    private int gems;
    private float price;
    private float saleMultiplier = 1.0f;

    public int ShopGemsIndex
    {
        get { return shopGemsIndex; }
        set { shopGemsIndex = value; }
    }
    public int Gems
    {
        get { return gems; }
        set
        {
            gems = value;
            gemsAmountText.text = "x" + gems.GetFormatedAmount();
        }
    }

    public float Price
    {
        get { return price; }
        set
        {
            price = value;
            // The price uses the default float formatting after a dollar sign.
            priceText.text = "$" + price;
        }
    }

    /// <summary>
    /// The bonus is computed from the current Gems, so Gems must be set first. For example, 1200
    /// gems at 1.25 shows "+300". Values below 1 clamp to 1 and hide the badge.
    /// </summary>
    public float SaleMultiplier
    {
        get { return saleMultiplier; }
        set
        {
            saleMultiplier = Mathf.Max(1f, value);
            
            if(!Mathf.Approximately(1f, saleMultiplier))
            {
                saleGO.SetActive(true);

                int extraGems = Mathf.RoundToInt((saleMultiplier - 1) * Gems);

                extraSaleGemsText.text = ("+" + extraGems.GetFormatedAmount());

            }
            else
            {
                saleGO.SetActive(false);
            }
        }
    }


    public event Action<int> ButtonTapped;
    

    public void Tapped()
    {
        if (ButtonTapped != null)
        {
            ButtonTapped(ShopGemsIndex);
        }
    }
}
