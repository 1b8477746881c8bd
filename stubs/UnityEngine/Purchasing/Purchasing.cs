// Stands in for the store's purchasing SDK: a local catalogue, and purchases that are never paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    /// <summary>
    /// Only one value is declared here, while the enum in Unity IAP also has Pending.
    /// </summary>
    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<KeyValuePair<string, ProductType>> Products = new List<KeyValuePair<string, ProductType>>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            if (module == null)
            {
                throw new ArgumentNullException(nameof(module));
            }
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Product id must not be null or empty.", nameof(id));
            }
            Products.RemoveAll(p => p.Key == id);
            Products.Add(new KeyValuePair<string, ProductType>(id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }

        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            // The store-specific id is always the plain id, whereas Unity IAP can map a product to
            // a different id for each store.
            storeSpecificId = id;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice { get; }
        public string isoCurrencyCode { get; }

        internal ProductMetadata(decimal localizedPrice, string isoCurrencyCode)
        {
            this.localizedPrice = localizedPrice;
            this.isoCurrencyCode = isoCurrencyCode;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }

        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
            // Every product is marked available, while Unity IAP marks a product unavailable when
            // the store does not offer it.
            availableToPurchase = true;
        }
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> byId = new Dictionary<string, Product>(StringComparer.Ordinal);

        internal ProductCollection(IEnumerable<Product> products)
        {
            foreach (var product in products)
            {
                byId[product.definition.id] = product;
            }
        }

        public Product WithID(string id)
        {
            return id != null && byId.TryGetValue(id, out var product) ? product : null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct ?? throw new ArgumentNullException(nameof(purchasedProduct));
        }
    }

    public static class UnityPurchasing
    {
        private const decimal DefaultPrice = 0.99m;
        private const string DefaultCurrency = "USD";

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (listener == null)
            {
                throw new ArgumentNullException(nameof(listener));
            }
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }
            if (builder.Products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }

            var catalog = LoadCatalog();
            var products = new List<Product>();
            foreach (var entry in builder.Products)
            {
                // Prices come from the local catalogue file or the fixed default, not from a store
                // as in Unity IAP.
                var metadata = catalog.TryGetValue(entry.Key, out var listed)
                    ? listed
                    : new ProductMetadata(DefaultPrice, DefaultCurrency);
                products.Add(new Product(new ProductDefinition(entry.Key, entry.Value), metadata));
            }
            var store = new Store(listener, new ProductCollection(products));
            // Initialization finishes synchronously inside this call, whereas Unity IAP reports it
            // later through the listener.
            listener.OnInitialized(store, store);
        }

        private static Dictionary<string, ProductMetadata> LoadCatalog()
        {
            var catalog = new Dictionary<string, ProductMetadata>(StringComparer.Ordinal);
            var dir = Path.GetDirectoryName(typeof(UnityPurchasing).Assembly.Location);
            if (string.IsNullOrEmpty(dir))
            {
                dir = AppContext.BaseDirectory;
            }
            var path = Path.Combine(dir, "Purchasing", "catalog.json");
            if (!File.Exists(path))
            {
                return catalog;
            }

            try
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(path));
                foreach (var item in doc.RootElement.EnumerateObject())
                {
                    var price = item.Value.TryGetProperty("price", out var p) ? p.GetDecimal() : DefaultPrice;
                    var currency = item.Value.TryGetProperty("currency", out var c) ? c.GetString() : DefaultCurrency;
                    catalog[item.Name] = new ProductMetadata(price, currency);
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException)
            {
                throw new InvalidDataException("Malformed purchasing catalogue " + path + ": " + e.Message, e);
            }
            return catalog;
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public ProductCollection products { get; }

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                if (product == null)
                {
                    throw new ArgumentNullException(nameof(product));
                }
                // No store can take payment here, so every purchase is declined.
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>()
            {
                if (this is T extension && typeof(T) == typeof(IAppleExtensions))
                {
                    return extension;
                }
                throw new NotSupportedException("No store extension " + typeof(T).Name + " in the purchasing stand-in.");
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                // Always reports failure without restoring anything, whereas Unity IAP restores
                // earlier purchases and passes them to ProcessPurchase.
                callback?.Invoke(false);
            }
        }
    }
}
