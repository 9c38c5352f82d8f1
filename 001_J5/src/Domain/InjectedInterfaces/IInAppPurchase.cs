/*
 * Platform purchase service. It is initialised for one level or for none, starts purchases or
 * restores, and reports loaded products, errors and completions through events.
 */
using System;
using J5.EventArguments;

namespace J5.InjectedInterfaces
{
    public interface IInAppPurchase
    {
        event EventHandler<InAppPurchaseProductLoadedEventArgs> ProductLoaded;
        event EventHandler<InAppPurchaseErrorReceivedEventArgs> ErrorReceived;
        event EventHandler<EventArgs> PurchaseCompleted;
        void InitForLevel(int level);
        void InitWithoutLevel();
        void PurchaseAllLevels();
        void PurchaseLevel();
        void RestorePurchases();
        void CompleteTransaction(string productId);
    }
}
