// Stand-in for Unity IAP (UnityEngine.Purchasing): just what a merchant needs to initialise a store and start a
// purchase. Initialising always succeeds; a purchase always fails (OnPurchaseFailed, PurchasingUnavailable):
// nothing is ever paid. Only a test can make a purchase succeed, by setting UnityStandIn.StoreHook.Store.
using System.Collections.Generic;
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
		UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		/// <summary>
		/// The modules are ignored here. In Unity IAP the module decides which store is used.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>
		/// The product type is dropped here, unlike Unity IAP, whose ProductDefinition keeps it as
		/// type.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public class ProductDefinition
	{
		public ProductDefinition(string id) { this.id = id; }
		public string id { get; private set; }
		public string storeSpecificId { get { return id; } }
	}

	public class Product
	{
		internal Product(ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; private set; }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
		public Product purchasedProduct { get; private set; }
	}

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore store = new StandInStore(listener);
			foreach (ProductDefinition definition in builder.products)
				store.products.Add(new Product(definition));
			// The callback runs at once, inside Initialize. Unity IAP initialises asynchronously
			// and calls back later.
			listener.OnInitialized(store, store);
		}

		private class StandInStore : IStoreController, IExtensionProvider
		{
			private IStoreListener listener;
			internal List<Product> products = new List<Product>();

			public StandInStore(IStoreListener listener)
			{
				this.listener = listener;
			}

			public void InitiatePurchase(string productId)
			{
				Product product = products.Find(p => p.definition.id == productId);
				// The result of ProcessPurchase is ignored here, so returning Pending leaves
				// nothing awaiting confirmation, unlike in Unity IAP.
				if (UnityStandIn.StoreHook.Store != null && UnityStandIn.StoreHook.Store.Pay(product))
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
			}
		}
	}
}

namespace UnityStandIn
{
	// What the stand-in store asks when a purchase starts: true means paid. Only tests implement it.
	public interface IStore
	{
		bool Pay(Product product);
	}

	// Left null (always, outside tests), every purchase fails.
	public static class StoreHook
	{
		public static IStore Store;
	}
}
