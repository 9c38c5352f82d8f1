/*
 * Android implementation of the in-app purchase interface on top of Plugin.InAppBilling, covering
 * connection, price lookup, buying, restoring and recording owned products as flags in
 * DB.Settings. Each public operation starts its own Task.Run worker and returns at once, so
 * results come back only through the three events, raised on pool threads. The shared billing
 * field is assigned only by Connect, so purchase and restore calls depend on a connection attempt
 * having run first. PurchaseLevel also depends on InitForLevel, which sets purchIdForLevel. Every
 * owned product, whether bought or restored, ends in CompleteTransaction, which saves the flags
 * and raises PurchaseCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.EventArguments;
using J5.InjectedInterfaces;
using J5.Server;
using Plugin.InAppBilling;

namespace J5.Droid.InjectionClasses
{
    /// <summary>
    /// Failures are reported as numbered location codes: 100 to 105 for billing exceptions, and 1
    /// to 11 for other exceptions and for not-connected reports sent to the server.
    /// </summary>
    public class InAppPurchase : IInAppPurchase
    {
        /// <summary>
        /// Raised once for each matching product returned by InitForLevel, carrying its localized
        /// price and whether it is the all-levels product.
        /// </summary>
        public event EventHandler<InAppPurchaseProductLoadedEventArgs> ProductLoaded;
        /// <summary>
        /// Carries either a short coded message or the full exception text produced by SendError.
        /// </summary>
        public event EventHandler<InAppPurchaseErrorReceivedEventArgs> ErrorReceived;
        /// <summary>
        /// Raised after CompleteTransaction has saved the settings, so handlers read flags that are
        /// already persisted.
        /// </summary>
        public event EventHandler<EventArgs> PurchaseCompleted;


        /// <summary>
        /// Stays null until Connect gets past the support check and assigns
        /// CrossInAppBilling.Current.
        /// </summary>
        IInAppBilling billing;
        /// <summary>
        /// CompleteTransaction treats this id as unlocking all seven level flags at once.
        /// </summary>
        string purchIdForAllLevels = "all_levels_one_time_purch";
        /// <summary>
        /// Empty until InitForLevel is called with a level from 1 to 7; PurchaseLevel buys whatever
        /// id is stored here.
        /// </summary>
        string purchIdForLevel = "";
        /// <summary>
        /// Holds the result of the latest Connect call, made either by the constructor or by
        /// InitForLevel.
        /// </summary>
        bool isConnected;

        public InAppPurchase()
        {
            // The connection is made in the background, so the constructor returns before billing
            // is ready.
            Task.Run(async () =>
            {
                try
                {
                    isConnected = await Connect().ConfigureAwait(false);

                    // The loop body only delays. If Connect returned false, this adds up to 20
                    // seconds before the check below, unless another call sets isConnected in the
                    // meantime. If Connect returned true, the loop exits at once.
                    for (int timeoutCount = 0; ((!isConnected) && (timeoutCount < 20)); timeoutCount++)
                    {
                        await Task.Delay(1000).ConfigureAwait(false);
                    }

                    if (isConnected)
                    {
                        // Restoring at startup happens only when the app-wide setting asks for it.
                        if (App.AutoRestorePurchases)
                        {
                            // RestorePurchases starts its own task, so this worker finishes
                            // without waiting for the restore.
                            RestorePurchases();
                        }
                    }
                }
                catch (InAppBillingPurchaseException eX)
                {
                    ShowPurchError(105, eX);
                }
                catch (Exception eX)
                {
                    SendError(11, eX);
                }
            });
        }

        /// <summary>
        /// No await is applied to Task.Run, so the method returns immediately and prices arrive
        /// later through ProductLoaded.
        /// </summary>
        public async void InitForLevel(int level)
        {
            Task.Run(async () =>
            {
                try
                {
                    // Reconnects only when the earlier attempt failed, and waits at most 3 seconds
                    // here instead of the constructor's 20.
                    if (!isConnected)
                    {
                        isConnected = await Connect().ConfigureAwait(false);

                        for (int timeoutCount = 0; ((!isConnected) && (timeoutCount < 3)); timeoutCount++)
                        {
                            await Task.Delay(1000).ConfigureAwait(false);
                        }
                    }

                    // This checks the plugin's live connection state rather than the isConnected
                    // field.
                    if (billing.IsConnected)
                    {
                        // Maps the level to its product id, so level 3 gives
                        // "level_three_one_time_purch". Any other value leaves purchIdForLevel as
                        // it was, which may still be empty.
                        switch (level)
                        {
                            case 1:
                                purchIdForLevel = "level_one_one_time_purch";
                                break;
                            case 2:
                                purchIdForLevel = "level_two_one_time_purch";
                                break;
                            case 3:
                                purchIdForLevel = "level_three_one_time_purch";
                                break;
                            case 4:
                                purchIdForLevel = "level_four_one_time_purch";
                                break;
                            case 5:
                                purchIdForLevel = "level_five_one_time_purch";
                                break;
                            case 6:
                                purchIdForLevel = "level_six_one_time_purch";
                                break;
                            case 7:
                                purchIdForLevel = "level_seven_one_time_purch";
                                break;
                        }
                        // The all-levels id and the level id are fetched in a single product
                        // request.
                        var productIds = new string[] { purchIdForAllLevels, purchIdForLevel };
                        var items = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds).ConfigureAwait(false);


                        var list = items.ToList();

                        // A product the store does not return raises no event, so the UI may get
                        // one price, two or none.
                        list.ForEach(o =>
                        {
                            if (o.ProductId == purchIdForAllLevels)
                            {
                                // true marks the all-levels price.
                                ProductLoaded?.Invoke(this, new InAppPurchaseProductLoadedEventArgs(true, o.LocalizedPrice));
                            }
                            else if (o.ProductId == purchIdForLevel)
                            {
                                // false marks the single-level price.
                                ProductLoaded?.Invoke(this, new InAppPurchaseProductLoadedEventArgs(false, o.LocalizedPrice));
                            }
                        });
                    }
                    else
                    {

                        // This branch only logs to the server without waiting; unlike the purchase
                        // methods, it raises no ErrorReceived.
                        Task.Run(async () =>
                        {
                            await ServerHelper.SendCommentAsync("Purchase issue 10", string.Format("not connected"));
                        });
                    }
                }
                catch (InAppBillingPurchaseException eX)
                {
                    ShowPurchError(104, eX);
                }
                catch (Exception eX)
                {
                    SendError(9, eX);
                }
            });
        }

        public void InitWithoutLevel()
        {
        }

        /// <summary>
        /// Starts the all-levels purchase flow on a worker and reports only through events.
        /// </summary>
        public void PurchaseAllLevels()
        {
            Task.Run(async () =>
            {
                try
                {
                    if (billing.IsConnected)
                    {
                        // This await has no ConfigureAwait(false), unlike most other awaits in
                        // this class.
                        var purch = await billing.PurchaseAsync(purchIdForAllLevels);
                        // Only the Purchased state unlocks anything. Any other returned state ends
                        // the method without an event.
                        if (purch.State == PurchaseState.Purchased)
                        {
                            // The flags are saved and PurchaseCompleted is raised before the
                            // purchase is finalized. If finalizing throws, the flags stay set and
                            // the exception goes to the handlers below.
                            CompleteTransaction(purchIdForAllLevels);
                            await billing.FinalizePurchaseAsync(new string[] { purch.TransactionIdentifier }).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection error x003"));

                        Task.Run(async () =>
                        {
                            await ServerHelper.SendCommentAsync("Purchase issue 8", string.Format("not connected"));
                        });
                    }
                }
                catch (InAppBillingPurchaseException eX)
                {
                    ShowPurchError(103, eX);
                }
                catch (Exception eX)
                {
                    SendError(7, eX);
                }
            });
        }

        /// <summary>
        /// Buys the product chosen by the latest InitForLevel call, in the same way as
        /// PurchaseAllLevels.
        /// </summary>
        public void PurchaseLevel()
        {
            Task.Run(async () =>
            {
                try
                {
                    if (billing.IsConnected)
                    {
                        var purch = await billing.PurchaseAsync(purchIdForLevel);
                        if (purch.State == PurchaseState.Purchased)
                        {
                            CompleteTransaction(purchIdForLevel);
                            await billing.FinalizePurchaseAsync(new string[] { purch.TransactionIdentifier }).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection error x004"));

                        Task.Run(async () =>
                        {
                            await ServerHelper.SendCommentAsync("Purchase issue 6", string.Format("not connected"));
                        });
                    }
                }
                catch (InAppBillingPurchaseException eX)
                {
                    ShowPurchError(102, eX);
                }
                catch (Exception eX)
                {
                    SendError(5, eX);
                }
            });
        }

        /// <summary>
        /// Marks every product in the store's purchase history as owned and finalizes the ones not
        /// yet acknowledged.
        /// </summary>
        public void RestorePurchases()
        {
            Task.Run(async () =>
            {
                try
                {
                    if (billing.IsConnected)
                    {
                        // Only in-app (non-subscription) purchase history is requested.
                        var purchases = await billing.GetPurchasesHistoryAsync(ItemType.InAppPurchase);
                        List<string> needsPurchAcknowledged = new List<string>();
                        purchases.ToList().ForEach(o =>
                        {
                            // Purchases in the Unknown state are treated as owned as well as those
                            // in the Purchased state.
                            if ((o.State == PurchaseState.Purchased) ||
                                (o.State == PurchaseState.Unknown))
                            {
                                // Called once for each history entry, so the settings are saved
                                // and PurchaseCompleted is raised once per restored product.
                                CompleteTransaction(o.ProductId);
                                // A null IsAcknowledged counts as not acknowledged, so such
                                // purchases are finalized too.
                                if ((!o.IsAcknowledged.HasValue) || (!o.IsAcknowledged.Value))
                                {
                                    needsPurchAcknowledged.Add(o.TransactionIdentifier);
                                }
                            }
                        });

                        // Skips the finalize call when every restored purchase is already
                        // acknowledged.
                        if (needsPurchAcknowledged.Count > 0)
                        {
                            // The inner catch reports a finalize failure as code 4 rather than 101
                            // or 2, and the flags set above stay saved.
                            try
                            {
                                await billing.FinalizePurchaseAsync(needsPurchAcknowledged.ToArray()).ConfigureAwait(false);
                            }
                            catch (Exception eX)
                            {
                                SendError(4, eX);
                            }
                        }
                    }
                    else
                    {
                        ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection error x005"));

                        Task.Run(async () =>
                        {
                            await ServerHelper.SendCommentAsync("Purchase issue 3", string.Format("not connected"));
                        });
                    }
                }
                catch (InAppBillingPurchaseException eX)
                {
                    ShowPurchError(101, eX);
                }
                catch (Exception eX)
                {
                    SendError(2, eX);
                }
            });
        }

        /// <summary>
        /// Unlocks the levels for a product id and persists them. An unrecognized id changes no
        /// flag but still saves the settings and raises PurchaseCompleted.
        /// </summary>
        public void CompleteTransaction(string productId)
        {
            switch (productId)
            {
                case "level_one_one_time_purch":
                    DB.Settings.PURCH1 = 1;
                    break;
                case "level_two_one_time_purch":
                    DB.Settings.PURCH2 = 1;
                    break;
                case "level_three_one_time_purch":
                    DB.Settings.PURCH3 = 1;
                    break;
                case "level_four_one_time_purch":
                    DB.Settings.PURCH4 = 1;
                    break;
                case "level_five_one_time_purch":
                    DB.Settings.PURCH5 = 1;
                    break;
                case "level_six_one_time_purch":
                    DB.Settings.PURCH6 = 1;
                    break;
                case "level_seven_one_time_purch":
                    DB.Settings.PURCH7 = 1;
                    break;
                // The all-levels product sets the same seven flags that the single-level products
                // set one at a time.
                case "all_levels_one_time_purch":
                    DB.Settings.PURCH1 = 1;
                    DB.Settings.PURCH2 = 1;
                    DB.Settings.PURCH3 = 1;
                    DB.Settings.PURCH4 = 1;
                    DB.Settings.PURCH5 = 1;
                    DB.Settings.PURCH6 = 1;
                    DB.Settings.PURCH7 = 1;
                    break;
            }

            // Blocks the current thread until the save finishes. Every caller shown runs on a
            // Task.Run worker, and the event below fires only after the write.
            DB.UpdateAsync(DB.Settings).GetAwaiter().GetResult();

            PurchaseCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Returns true only when the plugin is supported, the connection succeeds and payments are
        /// allowed. Every false path raises an ErrorReceived message first.
        /// </summary>
        async Task<bool> Connect()
        {
            if (!CrossInAppBilling.IsSupported)
            {
                ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection not supported (error x011)"));
                return false;
            }

            // billing is assigned only after the support check, so an unsupported device leaves it
            // null.
            billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    // When the connection fails, the reason is chosen in this order: testing mode
                    // gives x012, payments not allowed gives x013, otherwise x014.
                    if (billing.InTestingMode)
                    {
                        ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection error x012"));
                        return false;
                    }
                    if (!billing.CanMakePayments)
                    {
                        ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection error x013"));
                        return false;
                    }

                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Connection error x014"));

                    return false;
                }

                // Even when connected, the result is false if the account cannot make payments.
                if (!billing.CanMakePayments)
                {
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs("Purchases not enabled on your account."));
                    return false;
                }

                return true;
            }
            catch (InAppBillingPurchaseException eX)
            {
                // This method's own failures use codes 100 and 1; the callers' catch blocks use
                // different codes.
                ShowPurchError(100, eX);
                return false;
            }
            catch (Exception eX)
            {
                SendError(1, eX);
                return false;
            }
        }

        /// <summary>
        /// Turns a billing error into a readable message with the location code appended. For
        /// example, UserCancelled coming from PurchaseLevel gives "User Cancelled 102". Error kinds
        /// not listed raise nothing.
        /// </summary>
        void ShowPurchError(int fromLocationIndex, InAppBillingPurchaseException ex)
        {
            switch (ex.PurchaseError)
            {
                case PurchaseError.AlreadyOwned:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("error: Already owned {0}", fromLocationIndex)));
                    break;
                case PurchaseError.AppleTermsConditionsChanged:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("error: Apple Terms Conditions Changed {0}", fromLocationIndex)));
                    break;
                case PurchaseError.AppStoreUnavailable:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("App Store Unavailable {0}", fromLocationIndex)));
                    break;
                case PurchaseError.BillingUnavailable:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Billing Unavailable {0}", fromLocationIndex)));
                    break;
                case PurchaseError.DeveloperError:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Developer Error {0}", fromLocationIndex)));
                    break;
                case PurchaseError.FeatureNotSupported:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Feature Not Supported {0}", fromLocationIndex)));
                    break;
                case PurchaseError.GeneralError:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("General Error {0}", fromLocationIndex)));
                    break;
                case PurchaseError.InvalidProduct:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Invalid Product {0}", fromLocationIndex)));
                    break;
                case PurchaseError.ItemUnavailable:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Item Unavailable {0}", fromLocationIndex)));
                    break;
                case PurchaseError.NotOwned:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Not Owned {0}", fromLocationIndex)));
                    break;
                case PurchaseError.PaymentInvalid:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Payment Invalid {0}", fromLocationIndex)));
                    break;
                case PurchaseError.PaymentNotAllowed:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Payment Not Allowed {0}", fromLocationIndex)));
                    break;
                case PurchaseError.ProductRequestFailed:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Product Request Failed {0}", fromLocationIndex)));
                    break;
                case PurchaseError.RestoreFailed:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Restore Failed {0}", fromLocationIndex)));
                    break;
                case PurchaseError.ServiceDisconnected:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Service Disconnected {0}", fromLocationIndex)));
                    break;
                case PurchaseError.ServiceTimeout:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Service Timeout {0}", fromLocationIndex)));
                    break;
                case PurchaseError.ServiceUnavailable:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("Service Unavailable {0}", fromLocationIndex)));
                    break;
                case PurchaseError.UserCancelled:
                    ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(string.Format("User Cancelled {0}", fromLocationIndex)));
                    break;
            }
        }

        /// <summary>
        /// Runs on its own task so the caller never waits. It raises ErrorReceived with the full
        /// exception text, then sends the server a comment titled "Purchase issue N" whose body is
        /// the inner exception followed by the full text.
        /// </summary>
        void SendError(int fromLocationIndex, Exception ex)
        {
            Task.Run(async () =>
            {
                var eX = ex.ToString();
                ErrorReceived?.Invoke(this, new InAppPurchaseErrorReceivedEventArgs(eX));

                // The numbers passed here (1, 2, 4, 5, 7, 9, 11) do not overlap with the
                // not-connected comments (3, 6, 8, 10), so each server title points to one place
                // in the code.
                await ServerHelper.SendCommentAsync(string.Format("Purchase issue {0}", fromLocationIndex), string.Format("{0} || {1}", ex.InnerException, eX));
            });
        }

        /// <summary>
        /// Closes the plugin connection held in billing, the instance that Connect assigned.
        /// </summary>
        async Task Disconnect()
        {
            await billing.DisconnectAsync();
        }
    }
}
