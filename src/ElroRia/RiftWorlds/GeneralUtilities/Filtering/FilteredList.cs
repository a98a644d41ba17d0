using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElroRia.RiftWorlds.GeneralUtilities.Filtering
{
    /// <summary>
    /// A list that takes in only the items its Filter matches and, once Sort has been called, keeps
    /// them in that order. Set the filter and the order up first, then fill the list; items added
    /// before a filter was added stay in.
    /// </summary>
    public class FilteredList<T> : Collection<T>
    {
        private readonly CompositeFilter<T> filter = new CompositeFilter<T>();
        private IComparer<T> comparer;
        private bool ascending;

        public FilteredList() : base(new List<T>())
        {
        }

        public CompositeFilter<T> Filter
        {
            get { return filter; }
        }

        /// <summary>
        /// Sorts the items by comparer, ascending or descending, and inserts every later item at its
        /// place in that order.
        /// </summary>
        public void Sort(IComparer<T> comparer, bool ascending)
        {
            this.comparer = comparer;
            this.ascending = ascending;
            ((List<T>)Items).Sort(Compare);
        }

        protected override void InsertItem(int index, T item)
        {
            if (!filter.Matches(item))
            {
                return;
            }
            if (comparer != null)
            {
                // After the items that come before it or are equal to it, so equal items keep the
                // order they were added in.
                index = 0;
                while (index < Count && Compare(Items[index], item) <= 0)
                {
                    index++;
                }
            }
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            if (!filter.Matches(item))
            {
                RemoveItem(index);
                return;
            }
            if (comparer != null)
            {
                RemoveItem(index);
                InsertItem(index, item);
                return;
            }
            base.SetItem(index, item);
        }

        private int Compare(T a, T b)
        {
            int result = comparer.Compare(a, b);
            return ascending ? result : -result;
        }
    }
}
