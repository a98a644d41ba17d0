/*
 * Forwards count, indexing and enumeration straight to a held IList and offers no setter or add,
 * so holders of the view can read the list but cannot change it through the view.
 */
using System.Collections;
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.GeneralUtilities.Extensions.ReadOnlyCollections
{
    /// <summary>
    /// A read-only view of a list: later changes to the list show through it.
    /// </summary>
    public class ReadOnlyList<T> : IReadyOnlyList<T>
    {
        private readonly IList<T> list;

        public ReadOnlyList(IList<T> list)
        {
            this.list = list;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public T this[int index]
        {
            get { return list[index]; }
        }

        /// <summary>
        /// Changing the list during a loop behaves as that list's own enumerator does.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
