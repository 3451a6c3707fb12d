/*
 * An asset describing one chest size: its id, name and art, and the ranges of cards, gold and
 * gems it holds.
 */
using UnityEngine;

[CreateAssetMenu]
public class ChestSizeDefinition : ScriptableObject
{
	public int id;
	public string sizeName;
	public Sprite image;

	public int numberOfCardsMin = 5;
	public int numberOfCardsMax = 10;
	public int goldMin = 100;
	public int goldMax = 200;
	public int gemsMin = 0;
	public int gemsMax = 10;
}
