/*
 * Asset data for one encounter card: image and its placement, texts, response action and gold
 * gain, which defaults to 2.
 */
using UnityEngine;

[CreateAssetMenu()]
public class EncounterCardDefinition : ScriptableObject
{
    public int id;
    public Sprite image;
    public float imageOffset;
    public bool flipImage;
    public string name;
    public string infoDescription;
    public EncounterResponseAction action;
    public int gainGoldAmount = 2;
}
