/*
 * Gain card data asset: mana cost, damage and crit chance, plus optional stun, slow, crippled and
 * damage-over-time effects. BattleGainCard applies each effect only when its duration is above
 * zero, so the zero defaults leave every effect off.
 */
using UnityEngine;

[CreateAssetMenu()]
public class GainCardDefinition : ScriptableObject
{
    public int id;
    public string name;
    public Sprite image;
    public int manaCost = 1;
    public int damage = 1;
    public float critChance;

    [Header("Stun")]
    public float stunDuration;
    public Sprite stunImage;

    [Header("Slow")]
    public float slowSpeedMultiplier = 1f;
    public float slowDuration;
    public Sprite slowImage;

    [Header("Crippled")]
    public float crippledDamageMultiplier = 1f;
    public float crippledDuration;
    public Sprite crippledImage;

    [Header("Damage Over Time")]
    public bool dotStackable;
    public int dotID;
    public int dotDamagePerTick;
    public float dotTickDuration;
    public float dotDuration;
    public Sprite dotImage;
    public bool dotHealsPlayer;
    public int dotHealAmount;
    public float dotCritChance;
}
