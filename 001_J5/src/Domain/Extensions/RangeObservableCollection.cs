/*
 * Adds many items with a single round of notifications. Items go straight into the inner list,
 * then Count, the indexer and one Reset are raised.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace J5.Extensions
{
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            // CheckReentrancy throws when this is called from a CollectionChanged handler while
            // several handlers are attached, as ObservableCollection's own Add does. An empty
            // sequence still raises the Reset.
            CheckReentrancy();
            foreach (var item in items)
                Items.Add(item);
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
