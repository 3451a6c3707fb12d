/*
 * Sells the in-app products through Unity IAP. Start initialises the store with the product ids;
 * BuyProductID starts a purchase once it is initialised, and a processed purchase raises the
 * bought event of its product (gems with their amount). A failed purchase is only logged.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppMerchant : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Product ids registered with the store in Start and matched again in ProcessPurchase; the two
	/// 2500 ids grant the same amount.
	/// </summary>
	public const string StarterPack = "starter_pack";
	public const string ChestBooster = "chest_booster";
	public const string Gems_500 = "gems_500";
	public const string Gems_1200 = "gems_1200";
	public const string Gems_2500_Decoy = "gems_2500_decoy";
	public const string Gems_2500 = "gems_2500";
	public const string Gems_6500 = "gems_6500";
	public const string Gems_14000 = "gems_14000";

	public event Action StarterPackBoughtEvent;
	public event Action ChestBoosterBoughtEvent;
	public event Action<int> ChestBoughtEvent;
	public event Action<int> GemsBoughtEvent;

	/// <summary>
	/// Stays null until the store reports success, so IsInitialized is false before then and after
	/// a failed initialisation.
	/// </summary>
	private IStoreController storeController;

	private static InAppMerchant instance = null;

	public static InAppMerchant Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<InAppMerchant>();
			}
			return instance;
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	void Start()
	{
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(StarterPack, ProductType.Consumable);
		// The booster is the only non-consumable product; all the others can be bought again and
		// again.
		builder.AddProduct(ChestBooster, ProductType.NonConsumable);
		builder.AddProduct(Gems_500, ProductType.Consumable);
		builder.AddProduct(Gems_1200, ProductType.Consumable);
		builder.AddProduct(Gems_2500_Decoy, ProductType.Consumable);
		builder.AddProduct(Gems_2500, ProductType.Consumable);
		builder.AddProduct(Gems_6500, ProductType.Consumable);
		builder.AddProduct(Gems_14000, ProductType.Consumable);
		// Initialisation is asynchronous: the store answers later through OnInitialized or
		// OnInitializeFailed on this listener.
		UnityPurchasing.Initialize(this, builder);
	}

	public bool IsInitialized()
	{
		return storeController != null;
	}

	// The shop's buttons call this only once IsInitialized is true.
	public void BuyProductID(string productId)
	{
		storeController.InitiatePurchase(productId);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("InAppMerchant initialization failed: " + error);
	}

	/// <summary>
	/// Each processed purchase raises its product's event once. Gem products go through GemsBought
	/// with a fixed amount, so gems_6500, for example, raises GemsBoughtEvent(6500), and an id
	/// outside the switch raises nothing. Returning Complete tells the store the purchase is
	/// finished, so it is not delivered again.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		switch (args.purchasedProduct.definition.id)
		{
			case StarterPack:
				if (StarterPackBoughtEvent != null) StarterPackBoughtEvent();
				break;
			case ChestBooster:
				if (ChestBoosterBoughtEvent != null) ChestBoosterBoughtEvent();
				break;
			case Gems_500:
				GemsBought(500);
				break;
			case Gems_1200:
				GemsBought(1200);
				break;
			case Gems_2500_Decoy:
			case Gems_2500:
				GemsBought(2500);
				break;
			case Gems_6500:
				GemsBought(6500);
				break;
			case Gems_14000:
				GemsBought(14000);
				break;
		}
		return PurchaseProcessingResult.Complete;
	}

	private void GemsBought(int amount)
	{
		if (GemsBoughtEvent != null)
		{
			GemsBoughtEvent(amount);
		}
	}

	/// <summary>
	/// Logs the store-specific id and the reason without raising any event, so listeners learn
	/// nothing of the failure.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("Purchase of " + product.definition.storeSpecificId + " failed: " + failureReason);
	}
}
