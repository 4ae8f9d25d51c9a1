// Stand-in for Unity IAP: not the real library.
// The store knows the products it was configured with and has no prices; every purchase answers unpaid (PaymentDeclined),
// unless a test sets FakeStore.answersPaid (nothing in the game or the example does).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Always true here; in Unity IAP this depends on what the store reports.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (ProductDefinition definition in definitions)
            {
                products[definition.id] = new Product(definition);
            }
        }

        public Product WithID(string id)
        {
            Product product;
            return products.TryGetValue(id, out product) ? product : null;
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule module = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return module;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            // The module argument is ignored here, while Unity IAP builds the configuration for
            // that module.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialization succeeds at once, inside this call, with no store query; in Unity IAP
            // it completes later and may end in OnInitializeFailed.
            listener.OnInitialized(new FakeStore(listener, new ProductCollection(builder.definitions)), new FakeStore.Extensions());
        }
    }

    public class FakeStore : IStoreController
    {
        public static bool answersPaid;

        private readonly IStoreListener listener;

        internal FakeStore(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        /// <summary>
        /// The answer comes back inside this call, with no store dialog, whereas Unity IAP reports
        /// the result later.
        /// </summary>
        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            Debug.Log("Store: purchase " + productId + (product == null ? " unknown" : answersPaid ? " paid" : " unpaid"));
            if (product == null)
            {
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
            }
            else if (answersPaid)
            {
                // The returned Complete or Pending is ignored here; Unity IAP keeps a Pending
                // purchase until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            else
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        internal class Extensions : IExtensionProvider
        {
        }
    }
}
