/*
 * The main menu's panels that open over its screens. A panel that opens turns the over-panel
 * camera on, and may turn the menu camera off when it covers the whole screen; closing turns both
 * back. The static accessors find the scene's OverPanels, as Lantelin's do.
 */
using UnityEngine;

public class OverPanels : MonoBehaviour
{
	public Camera menuCamera;
	public GameObject overPanelCamera;
	public ShopBuyCardPanel shopBuyCardPanel;
	public ShopGoldPanel shopGoldPanel;
	public ChestRewardScreen chestRewardScreen;

	private static OverPanels instance = null;

	private static OverPanels Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<OverPanels>();
			}
			return instance;
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public static void EnableOverPanel(bool hideMenu)
	{
		Instance.overPanelCamera.SetActive(true);
		Instance.menuCamera.enabled = !hideMenu;
	}

	public static void DisableOverPanel()
	{
		Instance.menuCamera.enabled = true;
		Instance.overPanelCamera.SetActive(false);
	}

	#region instances
	public static ShopBuyCardPanel ShopBuyCardPanel
	{
		get
		{
			return Instance.shopBuyCardPanel;
		}
	}

	public static ShopGoldPanel ShopGoldPanel
	{
		get
		{
			return Instance.shopGoldPanel;
		}
	}

	public static ChestRewardScreen ChestRewardScreen
	{
		get
		{
			return Instance.chestRewardScreen;
		}
	}
	#endregion
}
