using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.Filtering
{
    /// <summary>
    /// Matches an item only when every added filter matches it; with no filters, every item matches.
    /// </summary>
    public class CompositeFilter<T> : IFilter<T>
    {
        private readonly List<IFilter<T>> filters = new List<IFilter<T>>();

        public void AddFilter(IFilter<T> filter)
        {
            filters.Add(filter);
        }

        public bool Matches(T item)
        {
            for (int i = 0; i < filters.Count; i++)
            {
                if (!filters[i].Matches(item))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
