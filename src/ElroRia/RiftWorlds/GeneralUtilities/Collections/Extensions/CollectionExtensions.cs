using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Extensions.ReadOnlyCollections;

namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// A read-only view of the list or array; it reflects later changes to it.
        /// </summary>
        public static IReadyOnlyList<T> ToReadOnly<T>(this IList<T> list)
        {
            return new ReadOnlyList<T>(list);
        }

        /// <summary>
        /// A read-only view of the dictionary; it reflects later changes to it.
        /// </summary>
        public static Collections.api.IReadOnlyDictionary<TKey, TValue> ToReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            return new ReadOnlyDictionary<TKey, TValue>(dictionary);
        }

        /// <summary>
        /// A read-only view of the array, as ToReadOnly.
        /// </summary>
        public static IReadyOnlyList<T> AsReadOnly<T>(this T[] array)
        {
            return new ReadOnlyList<T>(array);
        }

        public static bool IsValidIndex<T>(this IList<T> list, int index)
        {
            return index >= 0 && index < list.Count;
        }
    }
}
