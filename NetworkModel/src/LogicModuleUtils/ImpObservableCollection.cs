using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LogicModuleUtils
{
    /// <summary>
    /// The items that were added to or removed from an ImpObservableCollection.
    /// </summary>
    public class CollectionItemsChangedEventArgs : EventArgs
    {
        public CollectionItemsChangedEventArgs(ICollection items)
        {
            Items = items;
        }

        public ICollection Items { get; }
    }

    /// <summary>
    /// An observable collection that also tells which items came and went: replacing an item
    /// reports the old one removed and the new one added.
    /// </summary>
    public class ImpObservableCollection<T> : ObservableCollection<T>
    {
        public event EventHandler<CollectionItemsChangedEventArgs> ItemsAdded;
        public event EventHandler<CollectionItemsChangedEventArgs> ItemsRemoved;

        public void RemoveRange(IEnumerable<T> items)
        {
            foreach (T item in items.ToArray())
            {
                Remove(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ItemsAdded?.Invoke(this, new CollectionItemsChangedEventArgs(new[] { item }));
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            ItemsRemoved?.Invoke(this, new CollectionItemsChangedEventArgs(new[] { item }));
        }

        protected override void SetItem(int index, T item)
        {
            T oldItem = this[index];
            base.SetItem(index, item);
            ItemsRemoved?.Invoke(this, new CollectionItemsChangedEventArgs(new[] { oldItem }));
            ItemsAdded?.Invoke(this, new CollectionItemsChangedEventArgs(new[] { item }));
        }

        protected override void ClearItems()
        {
            T[] oldItems = this.ToArray();
            base.ClearItems();
            ItemsRemoved?.Invoke(this, new CollectionItemsChangedEventArgs(oldItems));
        }
    }
}
