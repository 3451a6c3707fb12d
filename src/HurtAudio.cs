/*
 * Plays a hurt sound each time the avatar's health falls into a lower 20-point band, and a death
 * sound when it reaches zero.
 */
using UnityEngine;

public class HurtAudio : MonoBehaviour {

    public AudioSource audio;
    public AudioClip[] hurtClips;
    public AudioClip[] dieClips;

    private int lastHpStep;
    private int hpStepSize = 20;

    private void OnEnable()
    {
        Player.AdventureAvatar.HealthChanged += Refresh;
        lastHpStep = Player.AdventureAvatar.Health / hpStepSize;
    }

    private void OnDisable()
    {
        if (Player.AdventureAvatar != null)
            Player.AdventureAvatar.HealthChanged -= Refresh;
    }

    private void Refresh(int oldValue, int hp)
    {
        if (hp <= 0){
            audio.pitch = Random.Range(0.8f, 1.2f);
            audio.PlayOneShot(dieClips[Random.Range(0, dieClips.Length)]);
        }else if (hp / hpStepSize < lastHpStep){
            lastHpStep = hp / hpStepSize;
            audio.pitch = Random.Range(0.8f, 1.2f);
            audio.PlayOneShot(hurtClips[Random.Range(0, hurtClips.Length)]);
        }else{
            // Healing raises the band, so a later drop can play a sound again.
            lastHpStep = hp / hpStepSize;
        }
    }
}
