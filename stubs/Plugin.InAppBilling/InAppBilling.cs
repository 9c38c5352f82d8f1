// Stand-in for Plugin.InAppBilling: a store that takes no payment. It names each product's price by its id; every purchase answers unpaid, unless a test's own call to CrossInAppBilling.SellForTest(productId) has made it sell.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType { InAppPurchase, Subscription }

    public enum PurchaseState { Purchased, Canceled, Unknown }

    public enum PurchaseError
    {
        AlreadyOwned, AppleTermsConditionsChanged, AppStoreUnavailable, BillingUnavailable, DeveloperError,
        FeatureNotSupported, GeneralError, InvalidProduct, ItemUnavailable, NotOwned, PaymentInvalid,
        PaymentNotAllowed, ProductRequestFailed, RestoreFailed, ServiceDisconnected, ServiceTimeout,
        ServiceUnavailable, UserCancelled
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base(error.ToString()) => PurchaseError = error;
        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string Description { get; set; }
        public string LocalizedPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public string TransactionIdentifier { get; set; }
        public PurchaseState State { get; set; }
        public bool? IsAcknowledged { get; set; }
    }

    public interface IInAppBilling
    {
        bool IsConnected { get; }
        bool InTestingMode { get; }
        bool CanMakePayments { get; }
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesHistoryAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType = ItemType.InAppPurchase, string obfuscatedAccountId = null, string obfuscatedProfileId = null);
        Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier);
    }

    public static class CrossInAppBilling
    {
        static readonly UnpaidStore store = new UnpaidStore();

        public static bool IsSupported => true;
        public static IInAppBilling Current => store;

        public static void SellForTest(string productId) => store.ForSale.Add(productId);

        class UnpaidStore : IInAppBilling
        {
            public readonly HashSet<string> ForSale = new HashSet<string>();
            readonly List<InAppBillingPurchase> purchases = new List<InAppBillingPurchase>();

            public bool IsConnected { get; private set; }
            public bool InTestingMode => false;
            public bool CanMakePayments => true;

            /// <summary>
            /// Connecting always succeeds in this stub, whereas the plugin answers false when the
            /// store service cannot be reached.
            /// </summary>
            public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(IsConnected = true);

            public Task DisconnectAsync()
            {
                IsConnected = false;
                return Task.CompletedTask;
            }

            /// <summary>
            /// Every id gets a product here, known or not, priced by its own id. The plugin returns
            /// only the products that the store knows.
            /// </summary>
            public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds) =>
                Task.FromResult(productIds.Select(id => new InAppBillingProduct { ProductId = id, Description = id, LocalizedPrice = id }));

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) => Task.FromResult(purchases.ToList().AsEnumerable());

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesHistoryAsync(ItemType itemType) => GetPurchasesAsync(itemType);

            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType = ItemType.InAppPurchase, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
            {
                if (!IsConnected)
                    throw new InAppBillingPurchaseException(PurchaseError.ServiceDisconnected);
                // A product not made saleable fails with PaymentNotAllowed. The id is removed once
                // sold, so one SellForTest call allows one purchase, and a second buy of the same
                // id fails again. The plugin instead asks the store, which raises its own errors
                // such as UserCancelled or AlreadyOwned.
                if (!ForSale.Remove(productId))
                    throw new InAppBillingPurchaseException(PurchaseError.PaymentNotAllowed);
                var purchase = new InAppBillingPurchase { ProductId = productId, TransactionIdentifier = Guid.NewGuid().ToString(), State = PurchaseState.Purchased, IsAcknowledged = false };
                purchases.Add(purchase);
                return Task.FromResult(purchase);
            }

            public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
            {
                var done = purchases.Where(p => transactionIdentifier.Contains(p.TransactionIdentifier)).ToList();
                done.ForEach(p => p.IsAcknowledged = true);
                return Task.FromResult(transactionIdentifier.Select(id => (id, done.Any(p => p.TransactionIdentifier == id))));
            }
        }
    }
}
