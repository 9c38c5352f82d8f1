/*
 * Maps app levels 1 to 7 and an all-levels bundle to store product IDs, picking the iOS or Android
 * set from App.IsIOS, and runs store operations through CrossInAppBilling. Each store operation
 * connects to the billing service, does its work, and then tries to disconnect in a finally block,
 * even after an error. Successful purchases and restores both go through UnlockPurchasedLevel. It
 * sets the matching PURCH flags on DB.Settings, saves them with DB.UpdateAsync, and pops the
 * purchases view if one was given. Exceptions inside the try blocks are written to the console and
 * swallowed, so callers only see a null result or unchanged settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.ViewModels;
using Plugin.InAppBilling;

namespace J5.Helpers
{
    public static class InAppPurchaseHelper
    {
        /// <summary>
        /// Bundle product ID. Any ID changed here must also be listed in UnlockPurchasedLevel's
        /// switch, or a purchase completes without unlocking anything.
        /// </summary>
        public static string GetAllProductsIDForApp() => App.IsIOS ? "com.learnjapanese.all" : "all_levels_one_time_purch";
        /// <summary>
        /// Levels outside 1 to 7 yield an empty product ID on either platform.
        /// </summary>
        public static string GetProductIDForLevel(int levelNum) => App.IsIOS ? GetIOSProductIDForLevel(levelNum) : GetAndroidProductIDForLevel(levelNum);

        /// <summary>
        /// Example: 3 gives com.learnjapanese.level3, while 0 or 8 fall to the default empty
        /// string.
        /// </summary>
        static string GetIOSProductIDForLevel(int levelNum)
        {
            switch (levelNum)
            {
                case 1: return "com.learnjapanese.level1";
                case 2: return "com.learnjapanese.level2";
                case 3: return "com.learnjapanese.level3";
                case 4: return "com.learnjapanese.level4";
                case 5: return "com.learnjapanese.level5";
                case 6: return "com.learnjapanese.level6";
                case 7: return "com.learnjapanese.level7";
                default: return "";
            }
        }

        static string GetAndroidProductIDForLevel(int levelNum)
        {
            switch (levelNum)
            {
                case 1: return "level_one_one_time_purch";
                case 2: return "level_two_one_time_purch";
                case 3: return "level_three_one_time_purch";
                case 4: return "level_four_one_time_purch";
                case 5: return "level_five_one_time_purch";
                case 6: return "level_six_one_time_purch";
                case 7: return "level_seven_one_time_purch";
                default: return "";
            }
        }

        /// <summary>
        /// Returns store info for the bundle and the given level. It returns null when billing is
        /// unsupported or the connection fails, so callers must handle null.
        /// </summary>
        public static async Task<List<InAppBillingProduct>> GetProductDescriptions(int levelNum)
        {
            // Check In-App Billing
            if (CrossInAppBilling.IsSupported)
            {
                var billing = CrossInAppBilling.Current;
                try
                {
                    var connected = await billing.ConnectAsync(true).ConfigureAwait(false);

                    if (connected)
                    {
                        // Both IDs are queried together: for level 3 on iOS that is
                        // com.learnjapanese.all and com.learnjapanese.level3. An out-of-range
                        // level adds an empty ID to the query.
                        string[] productIds = new string[] { GetAllProductsIDForApp(), GetProductIDForLevel(levelNum) };

                        var prodInfo = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds).ConfigureAwait(false);

                        // Logs each description, printing empty text when it is null.
                        prodInfo.ToList().ForEach(o => Console.WriteLine(o.Description ?? ""));

                        // Returning inside the try still runs the finally disconnect before the
                        // caller gets the list.
                        return prodInfo.ToList();
                    }
                }
                catch (InAppBillingPurchaseException purchaseEx)
                {
                    // Billing-specific errors are logged with tag (A) and all others with tag (B).
                    // Both then fall through to the null return.
                    Console.WriteLine($"Get product description error (A): {purchaseEx}");
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Get product description error (B): {ex}");
                }
                finally
                {
                    //Disconnect
                    await billing.DisconnectAsync().ConfigureAwait(false);
                }
            }

            return null;
        }

        /// <summary>
        /// Re-applies unlocks for every in-app item the store reports as Purchased. No view model
        /// is passed, so no view is popped.
        /// </summary>
        public static async Task RestorePurchases()
        {
            if (CrossInAppBilling.IsSupported)
            {
                var billing = CrossInAppBilling.Current;
                try
                {
                    var connected = await billing.ConnectAsync(true).ConfigureAwait(false);

                    if (connected)
                    {
                        var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase).ConfigureAwait(false);

                        // The lambda isn't async, so each unlock is waited on synchronously. Each
                        // unlock saves DB.Settings separately, so restoring three items runs three
                        // updates.
                        purchases.ToList().ForEach(purchase => 
                        {
                            if (purchase.State == PurchaseState.Purchased)
                                UnlockPurchasedLevel(purchase.ProductId, null).GetAwaiter().GetResult();
                        });
                    }
                } 
                catch (Exception ex)
                {
                    Console.WriteLine($"Restore purchases error: {ex}");
                }
                finally
                {
                    await billing.DisconnectAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// An out-of-range level sends an empty product ID to the store.
        /// </summary>
        public async static Task PurchaseLevel(int levelNum, PurchasesViewModel purchasesViewModel)
        {
            await PurchaseItem(GetProductIDForLevel(levelNum), purchasesViewModel).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async static Task PurchaseAll(PurchasesViewModel purchasesViewModel)
        {
            await PurchaseItem(GetAllProductsIDForApp(), purchasesViewModel).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Shared purchase flow for single levels and the bundle. It unlocks using the requested
        /// productId, not the ID returned by the store.
        /// </summary>
        static async Task PurchaseItem(string productId, PurchasesViewModel purchasesViewModel)
        {
            if (CrossInAppBilling.IsSupported)
            {
                var billing = CrossInAppBilling.Current;
                try
                {
                    var connected = await billing.ConnectAsync(true).ConfigureAwait(false);

                    if (connected)
                    {
                        //try to purchase Item
                        var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase).ConfigureAwait(false);

                        //If purchased, Finalize transaction
                        if (purchase.State == PurchaseState.Purchased)
                        {
                            // Only Android finalizes the transaction by its TransactionIdentifier
                            // before unlocking; iOS goes straight to the unlock.
                            if (App.IsAndroid)
                                await billing.FinalizePurchaseAsync(purchase.TransactionIdentifier).ConfigureAwait(false);
                            // The unlock runs inside the try, so a failed DB save is logged like a
                            // store error instead of thrown. States other than Purchased unlock
                            // nothing.
                            await UnlockPurchasedLevel(productId, purchasesViewModel).ConfigureAwait(continueOnCapturedContext: false);
                        }
                    }
                } 
                catch (Exception ex)
                {
                    Console.WriteLine($"Purchase item error: {ex}");
                }
                finally
                {
                    //Disconnect
                    await billing.DisconnectAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Accepts either platform's ID for each level. An unknown ID matches no case, but the
        /// unchanged settings are still saved and the view is still popped.
        /// </summary>
        static async Task UnlockPurchasedLevel(string productId, PurchasesViewModel purchasesViewModel)
        {
            switch (productId)
            {
                case "com.learnjapanese.level1":
                case "level_one_one_time_purch":
                    DB.Settings.PURCH1 = 1;
                    break;
                case "com.learnjapanese.level2":
                case "level_two_one_time_purch":
                    DB.Settings.PURCH2 = 1;
                    break;
                case "com.learnjapanese.level3":
                case "level_three_one_time_purch":
                    DB.Settings.PURCH3 = 1;
                    break;
                case "com.learnjapanese.level4":
                case "level_four_one_time_purch":
                    DB.Settings.PURCH4 = 1;
                    break;
                case "com.learnjapanese.level5":
                case "level_five_one_time_purch":
                    DB.Settings.PURCH5 = 1;
                    break;
                case "com.learnjapanese.level6":
                case "level_six_one_time_purch":
                    DB.Settings.PURCH6 = 1;
                    break;
                case "com.learnjapanese.level7":
                // GetIOSProductIDForLevel never returns level7v2, so this case matches only when
                // the ID comes from the store, as in RestorePurchases.
                case "com.learnjapanese.level7v2":
                case "level_seven_one_time_purch":
                    DB.Settings.PURCH7 = 1;
                    break;
                // The bundle sets all seven flags. Flags are only ever set to 1 here, never
                // cleared.
                case "com.learnjapanese.all":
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

            // Saves the whole settings object whichever case matched.
            await DB.UpdateAsync(DB.Settings).ConfigureAwait(continueOnCapturedContext: false);

            // RestorePurchases passes null, so the pop is skipped. PurchaseItem passes its
            // caller's view model through.
            purchasesViewModel?.PopView();
        }
    }
}
