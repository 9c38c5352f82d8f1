/*
 * Event data for a loaded purchase product: whether it is the all-levels product, plus its
 * localized price text.
 */
using System;

namespace J5.EventArguments
{
    public class InAppPurchaseProductLoadedEventArgs : EventArgs
    {
        public InAppPurchaseProductLoadedEventArgs(bool isAllLevels, string localizedPrice)
        {
            IsAllLevels = isAllLevels;
            LocalizedPrice = localizedPrice;
        }

        public bool IsAllLevels { get; }
        public string LocalizedPrice { get; }
    }
}
