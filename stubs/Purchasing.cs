// Stand-in for the billing service, Unity IAP (namespaces UnityEngine.Purchasing and
// UnityEngine.Purchasing.Security): only the members InAppPurchaseController calls. The store
// answers unpaid: a purchase fails unless a test's own call to Store.PayForTest has paid for that
// product, and the validator accepts only the receipts this store issued.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Security;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum AndroidStore
    {
        NotSpecified,
        GooglePlay
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ProductUnavailable,
        PaymentDeclined,
        UserCancelled,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public string id { get; set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; set; }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; internal set; }
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; set; }
        public ProductMetadata metadata { get; internal set; }
        /// <summary>
        /// Always true in this stub, whereas Unity IAP sets it from what the store reports for the
        /// product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; set; }

        public bool hasReceipt
        {
            get { return !string.IsNullOrEmpty(receipt); }
        }
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; set; }
    }

    public class StandardPurchasingModule
    {
        /// <summary>
        /// Always GooglePlay in this stub, whatever store the build targets.
        /// </summary>
        public AndroidStore androidStore { get { return AndroidStore.GooglePlay; } }

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The module argument is ignored.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            // This stub answers at once, inside this call, and passes the same Store as both
            // controller and extensions; Unity IAP answers later, once the store has replied.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>
    /// The store: it takes no payment. PayForTest is the only way to pay, and only tests call it.
    /// </summary>
    public class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static HashSet<string> paid = new HashSet<string>();
        internal static HashSet<string> issued = new HashSet<string>();
        readonly IStoreListener listener;

        public ProductCollection products { get; private set; }

        internal Store(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection
            {
                all = definitions.Select(d => new Product { definition = d, metadata = new ProductMetadata { localizedTitle = d.id, localizedPriceString = "-" } }).ToArray()
            };
        }

        /// <summary>
        /// A test's own payment for one purchase of the product; forgotten by ForgetPayments.
        /// </summary>
        public static void PayForTest(string productId)
        {
            paid.Add(productId);
        }

        public static void ForgetPayments()
        {
            paid.Clear();
            issued.Clear();
        }

        public void InitiatePurchase(Product product)
        {
            if (!paid.Contains(product.definition.id))
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            if (product.definition.type == ProductType.Consumable)
                paid.Remove(product.definition.id);
            product.receipt = Issue(product.definition.id);
            // The listener's return value is dropped, so returning Pending changes nothing in this
            // stub; Unity IAP keeps a pending purchase open until it is confirmed.
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        static string Issue(string productId)
        {
            string receipt = productId + "|" + DateTime.Now.Ticks + "|" + Guid.NewGuid();
            issued.Add(receipt);
            return receipt;
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(IStoreExtension)this;
        }

        /// <summary>
        /// Gives back a receipt for each product bought once for all that a test paid for.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (Product p in products.all)
            {
                // Only the receipts are set; ProcessPurchase is not called for restored products,
                // although Unity IAP calls it for each one on Apple's store.
                if (p.definition.type == ProductType.NonConsumable && paid.Contains(p.definition.id))
                    p.receipt = Issue(p.definition.id);
            }
            callback(true);
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
    }

    public class IAPSecurityException : Exception
    {
    }

    class StoreReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
    }

    public class CrossPlatformValidator
    {
        /// <summary>
        /// The keys and the bundle id are ignored, so Validate never checks a signature.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        /// <summary>
        /// Accepts only a receipt the store issued; anything else throws IAPSecurityException.
        /// </summary>
        public IPurchaseReceipt[] Validate(string receipt)
        {
            if (receipt == null || !Store.issued.Contains(receipt))
                throw new IAPSecurityException();
            string[] parts = receipt.Split('|');
            return new IPurchaseReceipt[] { new StoreReceipt { productID = parts[0], purchaseDate = new DateTime(long.Parse(parts[1])) } };
        }
    }

    /// <summary>
    /// The store's keys are not held here: these give none.
    /// </summary>
    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }
}
