/*
 * Handles level purchases through Plugin.InAppBilling and records what was bought in the app's
 * settings. Each public action passes its work to Run, which starts a thread-pool task, connects
 * the billing service and turns failures into ErrorReceived. Callers therefore return at once, and
 * they learn results only through the three events, which are raised from that task. Prices are
 * loaded by InitForLevel or InitWithoutLevel and arrive as ProductLoaded. PurchaseLevel uses the
 * id that InitForLevel stores. A bought or restored product goes through CompleteTransaction,
 * which sets the matching PURCH flags, saves them and raises PurchaseCompleted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using J5.EventArguments;
using J5.Helpers;
using J5.InjectedInterfaces;
using J5.Server;
using Plugin.InAppBilling;

namespace J5.iOS.InjectionClasses
{
    public class InAppPurchase : IInAppPurchase
    {
        public event EventHandler<InAppPurchaseProductLoadedEventArgs> ProductLoaded;
        public event EventHandler<InAppPurchaseErrorReceivedEventArgs> ErrorReceived;
        public event EventHandler<EventArgs> PurchaseCompleted;

        /// <summary>
        /// Read again from the helper on every access, not stored.
        /// </summary>
        private string purchIdForAllLevels => InAppPurchaseHelper.GetAllProductsIDForApp();
        private string purchIdForLevel = "";
        /// <summary>
        /// Assigned inside Run's task just before connecting, so it is null until the first Run
        /// task reaches that step.
        /// </summary>
        private IInAppBilling billing;

        public InAppPurchase()
        {
            if (App.AutoRestorePurchases)
            {
                RestorePurchases();
            }
        }

        public void InitForLevel(int level)
        {
            purchIdForLevel = InAppPurchaseHelper.GetProductIDForLevel(level);
            LoadProducts(purchIdForAllLevels, purchIdForLevel);
        }

        public void InitWithoutLevel()
        {
            LoadProducts(purchIdForAllLevels);
        }

        public void PurchaseAllLevels()
        {
            Purchase(purchIdForAllLevels);
        }

        public void PurchaseLevel()
        {
            Purchase(purchIdForLevel);
        }

        public void RestorePurchases()
        {
            Run(1, async () =>
            {
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase).ConfigureAwait(false);
                // Each purchase still marked Purchased is recorded through CompleteTransaction, so
                // PurchaseCompleted fires once for each of them.
                purchases.Where(o => o.State == PurchaseState.Purchased).ToList().ForEach(o => CompleteTransaction(o.ProductId));
            });
        }

        public void CompleteTransaction(string productId)
        {
            // Takes the first level from 1 to 7 whose product id equals productId. When nothing
            // matches, FirstOrDefault gives 0, which none of the checks below accepts. For the
            // all-levels id, level is normally 0 and all is true, so all seven flags are set.
            var level = Enumerable.Range(1, 7).FirstOrDefault(o => InAppPurchaseHelper.GetProductIDForLevel(o) == productId);
            var all = productId == purchIdForAllLevels;

            if (all || level == 1) DB.Settings.PURCH1 = 1;
            if (all || level == 2) DB.Settings.PURCH2 = 1;
            if (all || level == 3) DB.Settings.PURCH3 = 1;
            if (all || level == 4) DB.Settings.PURCH4 = 1;
            if (all || level == 5) DB.Settings.PURCH5 = 1;
            if (all || level == 6) DB.Settings.PURCH6 = 1;
            if (all || level == 7) DB.Settings.PURCH7 = 1;

            // Blocks the calling thread until the settings are saved, so PurchaseCompleted is
            // raised only after the write.
            DB.UpdateAsync(DB.Settings).GetAwaiter().GetResult();

            PurchaseCompleted?.Invoke(this, new EventArgs());
        }

        private void LoadProducts(params string[] productIds)
        {
            Run(2, async () =>
            {
                var items = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds).ConfigureAwait(false);
                items.ToList().ForEach(o => ProductLoaded?.Invoke(this, new InAppPurchaseProductLoadedEventArgs(o.ProductId == purchIdForAllLevels, o.LocalizedPrice)));
            });
        }

        private void Purchase(string productId)
        {
            Run(3, async () =>
            {
                var purch = await billing.PurchaseAsync(productId).ConfigureAwait(false);
                if (purch.State == PurchaseState.Purchased)
                {
                    // The flags are saved before the store finalizes the transaction. If
                    // finalizing throws, the purchase stays recorded locally and Run reports the
                    // error.
                    CompleteTransaction(productId);
                    await billing.FinalizePurchaseAsync(purch.TransactionIdentifier).ConfigureAwait(false);
                }
            });
        }

        /// <summary>
        /// The index tags error texts by caller: 1 is restore, 2 is product load and 3 is purchase.
        /// For example, a failed connection in Purchase gives "Connection error x003", and a
        /// billing exception there gives its PurchaseError name and 3, such as "UserCancelled 3".
        /// Any other exception gives its full text and is also sent to the server.
        /// </summary>
        private void Run(int fromLocationIndex, Func<Task> work)
        {
            Task.Run(async () =>
            {
                try
                {
                    billing = CrossInAppBilling.Current;
                    if (!await billing.ConnectAsync().ConfigureAwait(false))
                    {
                        ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Connection error x00{0}", fromLocationIndex)));
                        return;
                    }

                    await work().ConfigureAwait(false);
                }
                catch (InAppBillingPurchaseException eX)
                {
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("{0} {1}", eX.PurchaseError, fromLocationIndex)));
                }
                catch (Exception eX)
                {
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(eX.ToString()));
                    await ServerHelper.SendCommentAsync(string.Format("Purchase issue {0}", fromLocationIndex), eX.ToString()).ConfigureAwait(false);
                }
            });
        }
    }
}
