/*
 * Offers a one-time chest booster in-app purchase. Init does nothing once the booster is recorded
 * as bought. Otherwise it polls once per second until the store is initialized, then subscribes to
 * the purchase event and expands the item. A purchase records the flag, plays a particle at the
 * button and a sound, and collapses the item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopChestBooster : MonoBehaviour
{
    public ExpandableItem exItem;
    public Button buyButton;
    public AudioSource buyAudio;


    void OnDestroy()
    {
        if (InAppMerchant.Instance != null)
        {
            InAppMerchant.Instance.ChestBoosterBoughtEvent -= ChestBoosterBought;
        }
    }


    public void Init()
    {
        if (!Player.Profile.ChestBoosterBought)
        {
            StartCoroutine(CheckInAppMerchantInitialization());
        }
    }


    IEnumerator CheckInAppMerchantInitialization()
    {
        // Reads InAppMerchant.Instance on every pass, so that instance must exist while this
        // coroutine runs.
        while (!InAppMerchant.Instance.IsInitialized())
        {
            yield return new WaitForSeconds(1);
        }

        InAppMerchant.Instance.ChestBoosterBoughtEvent += ChestBoosterBought;
        
        exItem.ToggleExpand(true);
    }

    public void Tapped()
    {
        InAppMerchant.Instance.BuyProductID(InAppMerchant.ChestBooster);
    }


    void ChestBoosterBought()
    {
        Player.Profile.ChestBoosterBought = true;
        
        var particle = FastPoolManager.GetPool(8149, null, false).FastInstantiate<ParticleSystem>();
        particle.transform.position = buyButton.transform.position;
        particle.Play();

        buyAudio.Play();

        exItem.ToggleExpand(false);
    }
}
