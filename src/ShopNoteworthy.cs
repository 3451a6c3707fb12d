/*
 * Shows an indicator while the shop screen is noteworthy. It checks once on Start and again on
 * each NoteworthyEvent, and OnDestroy unsubscribes only if the manager and screen still exist.
 */
using UnityEngine;

public class ShopNoteworthy : MonoBehaviour
{
    public GameObject noteworthyIndicationGO;

    void Start()
    {
        // Requires MMManager.Instance and its shopScreen to exist by this Start.
        MMManager.Instance.shopScreen.NoteworthyEvent += Refresh;
        Refresh();
    }
    
    void OnDestroy()
    {
        if (MMManager.Instance != null && MMManager.Instance.shopScreen != null)
        {
            MMManager.Instance.shopScreen.NoteworthyEvent -= Refresh;
        }
    }

    private void Refresh()
    {
        noteworthyIndicationGO.SetActive(MMManager.Instance.shopScreen.IsNoteworthy);
    }

}
