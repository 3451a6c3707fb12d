/*
 * A chest offer priced in gems, with an optional sale set from server custom data. Init fills the
 * labels, hides the sale badge and waits for the data. If flag 1 is set, float 1 becomes the
 * multiplier behind FinalPrice. When that multiplier differs from 1, the sale price is shown and
 * NoteworthyEvent is raised. A tap opens the chest panel at FinalPrice.
 */
using System;
using static BrivaVia.CustomData;
using static BrivaVia.Lantelin;
using UnityEngine;
using UnityEngine.UI;

public class ShopChest : MonoBehaviour
{
    public ShopChestPanel shopChestPanel;
    public ChestSizeDefinition chestSizeDefinition;
    public Text chestNameText;
    public Image chestImage;
    public Text questText;
    public Text chestPriceText;
    public GameObject saleGO;
    public Text salePriceText;

    private bool isNoteworthy;

    private float saleMultiplier = 1.0f;
    
    public int gemsPrice = 4800;
    
    /// <summary>
    /// Rounds to whole gems: 4800 with a multiplier of 0.75 gives 3600, and a multiplier of 1 gives
    /// gemsPrice unchanged.
    /// </summary>
    private int FinalPrice
    {
        get { return Mathf.RoundToInt(gemsPrice * saleMultiplier); }
    }

    public bool IsNoteworthy
    {
        get { return isNoteworthy; }
        private set { isNoteworthy = value; }
    }

 
    
    public event Action NoteworthyEvent;


    public void Init()
    {
        chestNameText.text = chestSizeDefinition.sizeName;
        chestImage.sprite = chestSizeDefinition.image;
        questText.text = "Quest " + Player.Quests.HighestQuestNumber;
        chestPriceText.text = gemsPrice.GetFormatedAmount();
        
        saleGO.SetActive(false);

        Social.Server.CustomData.CallActionAfterLoad(CustomDataLoaded);
    }

    
    void CustomDataLoaded(CustomDataData data)
    {
        // Null data keeps the initial state: multiplier 1, sale badge hidden, not noteworthy.
        if (data != null)
        {
            if(data.custom_bools[1])// chest sale promotion
            {
                saleMultiplier = data.custom_floats[1];

                // A multiplier close to 1 counts as no sale, so no badge is shown and no event is
                // raised.
                if (Mathf.Approximately(saleMultiplier, 1.0f))
                {
                    saleGO.SetActive(false);
                    IsNoteworthy = false;
                }
                else
                {
                    salePriceText.text = FinalPrice.GetFormatedAmount();
                    saleGO.SetActive(true);
                    
                    IsNoteworthy = true;
                    if (NoteworthyEvent != null)
                    {
                        NoteworthyEvent();
                    }
                }
            }
            else
            {
                // Only the true case raises NoteworthyEvent. Listeners learn of a false value only
                // when they next read IsNoteworthy.
                IsNoteworthy = false;
            }
        }
    }


    public void Tapped()
    {
        shopChestPanel.Show(chestSizeDefinition, FinalPrice);
    }
}
