/*
 * An ObservableCollection that can append many items in one call and raise a single set of change
 * notifications for the whole batch rather than one per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Libronix.Utility;

namespace BibleScreen.Core.Util
{
    public sealed class ObservableCollectionEx<T> : ObservableCollection<T>, ICollectionEx<T>
    {
        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public void AddRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new System.ArgumentNullException("collection");

            if (Items.IsReadOnly)
                throw new System.NotSupportedException("The collection is read-only.");

            // Throws if a CollectionChanged handler tries to modify the collection while a
            // notification is being raised.
            CheckReentrancy();

            var count = Items.Count;
            // Materializes the input once, so a lazy sequence is enumerated only a single time and
            // the items added are exactly the items reported.
            var items = collection.ToReadOnlyCollection();

            Items.AddRange(items);

            // An empty input changes nothing, so no events are raised.
            if (Items.Count != count)
            {
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                // The start index is the old count: adding 3 items to a 5-item collection reports
                // them at index 5.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items, count));
            }
        }
    }
}
