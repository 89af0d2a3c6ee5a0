// Stand-in for the Unity In-App Purchasing plug-in (UnityEngine.Purchasing), a billing service that is not
// rebuilt: Initialize answers OnInitialized with the products the game added, each available with a price;
// InitiatePurchase answers unpaid (OnPurchaseFailed) unless a test's own call to PayNextPurchase has made
// the next purchase paid, and only then calls ProcessPurchase. Nothing else makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { UserCancelled }
    public enum PurchaseProcessingResult { Complete }

    public interface IPurchasingModule { }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }
    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId => id;
    }
    public class ProductMetadata
    {
        /// <summary>
        /// Every product costs 0.99 USD here, while the real store reports each product's own
        /// localized price and currency.
        /// </summary>
        public decimal localizedPrice { get; internal set; } = 0.99m;
        public string isoCurrencyCode { get; internal set; } = "USD";
    }
    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Always true in this stub; the real flag depends on what the store returned for the
        /// product.
        /// </summary>
        public bool availableToPurchase => true;
    }
    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { ids.Add(id); return this; }
    }

    public static class UnityPurchasing
    {
        static bool payNext;

        // Stand-in, for a test's own call only: the next purchase is paid.
        public static void PayNextPurchase() => payNext = true;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener);
            foreach (var id in builder.ids) store.products.all.Add(new Product { definition = new ProductDefinition { id = id } });
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public Store(IStoreListener listener) { this.listener = listener; }
            public ProductCollection products { get; } = new ProductCollection();
            /// <summary>
            /// Returns the store itself for any extension type, so a type it does not implement
            /// throws InvalidCastException.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
            /// <summary>
            /// Reports failure at once without contacting any store, unlike Apple's real restore,
            /// which asks the App Store.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => callback(false);
            public void InitiatePurchase(Product product)
            {
                bool paid = payNext;
                payNext = false;
                if (paid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
            }
        }
    }
}

namespace UnityEngine.Purchasing.Extension { internal class Namespace { } }
