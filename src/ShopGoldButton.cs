/*
 * A gold-pack button that shows its gold amount and gem cost on Start, and on a tap opens the gold
 * purchase panel with both values.
 */
using static BrivaVia.Lantelin;
using UnityEngine;
using UnityEngine.UI;

public class ShopGoldButton : MonoBehaviour
{
    public Text goldText;
    public Text gemsText;

    public int goldToGrant;
    public int gemsPrice;

    void Start()
    {
        goldText.text = goldToGrant.GetFormatedAmount();
        gemsText.text = gemsPrice.GetFormatedAmount();
    }


    public void Tapped()
    {
        OverPanels.ShopGoldPanel.Show(goldToGrant, gemsPrice);
    }
}
