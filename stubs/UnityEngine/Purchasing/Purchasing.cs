// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with the configured products where every purchase answers unpaid (PaymentDeclined), unless a test's own call set StoreStandIn.PaidPurchases.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	// Host-facing (not Unity API): set by a test to let that many of the next purchases succeed.
	public static class StoreStandIn
	{
		public static int PaidPurchases;
	}

	public enum ProductType { Consumable, NonConsumable }
	public enum InitializationFailureReason { }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum PurchaseProcessingResult { Complete }

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductDefinition(string id) { this.id = id; storeSpecificId = id; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; internal set; }
		internal Product(ProductDefinition d) { definition = d; }
	}

	public class ProductCollection
	{
		readonly List<Product> all;
		internal ProductCollection(List<Product> products) { all = products; }
		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		/// <summary>
		/// The product type is dropped, so every product is handled alike; Unity keeps the type in
		/// the product definition.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var list = builder.products.ConvertAll(d => new Product(d) { availableToPurchase = true });
			var store = new StandInStore(listener, new ProductCollection(list));
			// OnInitialized runs before Initialize returns, where Unity IAP answers later, after
			// the store has replied.
			listener.OnInitialized(store, store);
		}
	}

	// The store behind the controller: nothing is ever paid for, so there is nothing to restore.
	class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		public ProductCollection products { get; private set; }
		public StandInStore(IStoreListener l, ProductCollection p) { listener = l; products = p; }

		public void InitiatePurchase(Product product)
		{
			if (StoreStandIn.PaidPurchases > 0) {
				StoreStandIn.PaidPurchases--;
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			} else {
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		public T GetExtension<T>() { return this is T ext ? ext : default(T); }
		public void RestoreTransactions(Action<bool> callback) { callback(true); }
	}
}
