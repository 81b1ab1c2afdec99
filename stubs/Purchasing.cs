// A plain stand-in of Unity IAP (UnityEngine.Purchasing). The store answers unpaid: every purchase
// is declined, unless a test calls StoreStandIn.ApproveNextPurchase() first.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    /// <summary>Store-specific ids of one product, by store name.</summary>
    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> _ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (var store in stores) _ids[store] = id;
        }

        internal string For(string store) { string id; return _ids.TryGetValue(store, out id) ? id : null; }

        public IEnumerator GetEnumerator() { return _ids.GetEnumerator(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The stand-in plays the Google Play store.
            Products.Add(new ProductDefinition(id, storeIDs.For(GooglePlay.Name) ?? id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        readonly Dictionary<string, Product> _products = new Dictionary<string, Product>();

        internal ProductCollection(IEnumerable<Product> products)
        {
            foreach (var product in products) _products[product.definition.id] = product;
        }

        public Product WithID(string id) { Product product; return _products.TryGetValue(id, out product) ? product : null; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IExtensionProvider { }

    /// <summary>
    /// Only products and InitiatePurchase exist here, while Unity IAP's controller also has
    /// ConfirmPendingPurchase, among other members.
    /// </summary>
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class UnityPurchasing
    {
        /// <summary>Every configured product is available, not owned, at a placeholder price.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<Product>();
            foreach (var definition in builder.Products)
            {
                var metadata = new ProductMetadata { localizedPriceString = "$0.99", isoCurrencyCode = "USD", localizedPrice = 0.99m };
                products.Add(new Product { definition = definition, metadata = metadata, availableToPurchase = true });
            }
            EngineHost.Print("Store: " + products.Count + " products ready");
            // OnInitialized is called before Initialize returns, and OnInitializeFailed is never
            // called, whereas Unity IAP answers asynchronously once the store has replied.
            listener.OnInitialized(new StoreController(listener, new ProductCollection(products)), new Extensions());
        }

        class Extensions : IExtensionProvider { }

        class StoreController : IStoreController
        {
            readonly IStoreListener _listener;

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                _listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            public void InitiatePurchase(string productId)
            {
                var product = products.WithID(productId);
                if (product == null)
                {
                    EngineHost.Print("Store: unknown product " + productId);
                    return;
                }
                if (!StoreStandIn.TakeApproval())
                {
                    EngineHost.Print("Store: purchase of " + product.definition.storeSpecificId + " declined");
                    _listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                    return;
                }
                // The receipt's Payload is empty, whereas a real Google Play receipt carries the
                // store's purchase data and signature there.
                product.receipt = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"" + Guid.NewGuid() + "\",\"Payload\":\"\"}";
                EngineHost.Print("Store: purchase of " + product.definition.storeSpecificId + " approved");
                // The returned result is ignored, so a Pending answer ends the purchase here,
                // while Unity IAP keeps a pending purchase and calls ProcessPurchase again until
                // it is confirmed.
                _listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }

    /// <summary>Test hook: the store declines every purchase unless a test approves the next one.</summary>
    public static class StoreStandIn
    {
        static bool _approveNext;

        static StoreStandIn()
        {
            EngineHost.Resetting += () => _approveNext = false;
        }

        public static void ApproveNextPurchase() { _approveNext = true; }

        internal static bool TakeApproval()
        {
            var approved = _approveNext;
            _approveNext = false;
            return approved;
        }
    }
}
