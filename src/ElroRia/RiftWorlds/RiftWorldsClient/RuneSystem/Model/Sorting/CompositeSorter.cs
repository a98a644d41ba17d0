using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting
{
    /// <summary>
    /// Sorts by its comparers in turn, each breaking the ties of the ones before; ascending or
    /// descending.
    /// </summary>
    public class CompositeSorter<T> : IComparer<T>
    {
        private readonly IComparer<T>[] comparers;
        private bool ascending = true;

        public CompositeSorter(params IComparer<T>[] comparers)
        {
            this.comparers = comparers;
        }

        public void SetIsAscending(bool isAscending)
        {
            ascending = isAscending;
        }

        public int Compare(T x, T y)
        {
            foreach (IComparer<T> comparer in comparers)
            {
                int order = comparer.Compare(x, y);
                if (order != 0)
                {
                    return ascending ? order : -order;
                }
            }
            return 0;
        }
    }
}
