using UnityEngine;

[CreateAssetMenu()]
public class GainCardDefinition : ScriptableObject
{
    public int id;
    public string name;
    public Sprite image;
    public int manaCost = 1;
    public int damage = 1;
}
