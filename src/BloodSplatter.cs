/*
 * Flashes a blood overlay whenever the adventure avatar's health changes, and fades it out over a
 * time that grows as health drops. A health event sets the starting alpha and the duration and
 * enables the component. Update then fades the image and disables itself when the fade is done.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodSplatter : MonoBehaviour {

    public Image bloodImage;
    public Sprite lessBloodSprite;
    public Sprite moreBloodSprite;

    private float t;
    private float duration = 0.1f;
    private float startingAlpha = 1f;

    private void Start()
    {
        Player.AdventureAvatar.HealthChanged += HealthChanged;
        // The component stays disabled, so Update does not run, until a health change arrives.
        enabled = false;
        bloodImage.enabled = false;
        bloodImage.color = new Color(1f, 1f, 1f, 0f);
    }

    private void OnDestroy()
    {
        if (Player.AdventureAvatar != null)
            Player.AdventureAvatar.HealthChanged -= HealthChanged;
    }

    private void HealthChanged(int oldValue, int hp)
    {
        ShowBlood((float)hp / Player.AdventureAvatar.MaxHealth);
    }

    private void ShowBlood(float healthRatio)
    {
        startingAlpha = GetStartingAlpha(healthRatio);
        duration = GetDuration(healthRatio);
        bloodImage.sprite = (Random.value > 0.5f) ? lessBloodSprite : moreBloodSprite;
        bloodImage.transform.localRotation = (Random.value > 0.5f) ? Quaternion.identity : Quaternion.Euler(0f, 0f, 180f);
        t = 0f;
        enabled = true;
        bloodImage.enabled = true;
    }

    private void Update()
    {
        // t advances from 0 to 1 across duration seconds of game time.
        t += Services.GameTime.tpf / duration;
        float alpha = Mathf.Lerp(startingAlpha, 0f, t);
        bloodImage.color = new Color(1f, 1f, 1f, alpha);
        if (t >= 1f){
            bloodImage.enabled = false;
            enabled = false;
        }
    }

    private float GetStartingAlpha(float healthRatio)
    {
        float t;
        if (healthRatio > 0.8f) t = 0f;
        else if (healthRatio < 0.3f) t = 1f;
        else t = 1f - (healthRatio - 0.3f) / 0.5f;
        // Example: at 55% health, t = 1 - 0.25/0.5 = 0.5, giving alpha 0.5. Above 80% no blood
        // shows, and below 30% it is fully opaque.
        return Mathf.Lerp(0f, 1f, t);
    }

    private float GetDuration(float healthRatio)
    {
        // Example: at 25% health, t = (1 - 0.25 - 0.5)/0.5 = 0.5, so the duration is 1.25 s. At
        // 50% health or more it is 0.5 s.
        float t = (healthRatio >= 0.5f) ? 0f : (1f - healthRatio - 0.5f) / 0.5f;
        return Mathf.Lerp(0.5f, 2f, t);
    }
}
