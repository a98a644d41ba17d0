using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.impl
{
    /// <summary>
    /// Values kept in key order, each covering the keys from its own up to the next entry's. With
    /// Ascending, entries at 1, 4 and 10 cover 1-3, 4-9 and 10 upwards; with Descending the domains
    /// run downwards instead.
    /// </summary>
    public class DomainLookUpTable<TKey, TValue> : IReadOnlyDomainLookUpTable<TKey, TValue>
    {
        private readonly SortedList<TKey, TValue> entries;

        public DomainLookUpTable(ListSortDirection sortDirection)
        {
            IComparer<TKey> comparer = Comparer<TKey>.Default;
            if (sortDirection == ListSortDirection.Descending)
            {
                comparer = Comparer<TKey>.Create((a, b) => Comparer<TKey>.Default.Compare(b, a));
            }
            entries = new SortedList<TKey, TValue>(comparer);
        }

        public int Count
        {
            get { return entries.Count; }
        }

        /// <summary>
        /// Adds the entry, or replaces the value of an entry with the same key.
        /// </summary>
        public void Set(TKey key, TValue value)
        {
            entries[key] = value;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            // The last entry whose key is not past the given key, in the table's order.
            int index = -1;
            for (int i = 0; i < entries.Count && entries.Comparer.Compare(entries.Keys[i], key) <= 0; i++)
            {
                index = i;
            }
            if (index < 0)
            {
                value = default(TValue);
                return false;
            }
            value = entries.Values[index];
            return true;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
