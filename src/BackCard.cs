/*
 * Shows or hides a lock overlay on a card back and switches its badge between two sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackCard : MonoBehaviour {
    
    public Image badge;
    public Sprite gainBadge;
    public Sprite encounterBadge;
    public GameObject lockGO;

    public void ShowLock ()
    {
        lockGO.SetActive (true);
    }

    public void HideLock ()
    {
        lockGO.SetActive (false);
    }

    public void UseGainBadge ()
    {
        badge.sprite = gainBadge;
        // Each sprite gets its own size, so switching badges also resizes the badge image.
        badge.rectTransform.sizeDelta = new Vector2 (115, 110);
    }

    public void UseEncounterBadge ()
    {
        badge.sprite = encounterBadge;
        badge.rectTransform.sizeDelta = new Vector2 (162, 120);
    }
}
