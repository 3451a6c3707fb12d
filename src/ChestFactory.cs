/*
 * Makes chests of a size (by ChestSizeDefinition id) filled from the questicity of a quest.
 */
using UnityEngine;

public class ChestFactory : MonoBehaviour
{
	public ChestSizeDefinition[] chestSizes;
	public ChestQuesticityManager questicityManager;

	private static ChestFactory instance = null;

	public static ChestFactory Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<ChestFactory>();
			}
			return instance;
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public Chest CreateChest(int chestSizeId, int questNumber)
	{
		foreach (var size in chestSizes){
			if (size.id == chestSizeId)
				return new Chest(size, questicityManager.GetChestQuesticityByQuestNumber(questNumber));
		}
		return null;
	}
}
