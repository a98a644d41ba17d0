using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities
{
    public static class ListExtensions
    {
        /// <summary>
        /// The item after the given one, wrapping from the last back to the first. An item not in the
        /// list, such as null, gives the first; an empty list gives the default.
        /// </summary>
        public static T NextOf<T>(this IList<T> list, T item)
        {
            if (list.Count == 0)
            {
                return default(T);
            }
            return list[(list.IndexOf(item) + 1) % list.Count];
        }
    }
}
