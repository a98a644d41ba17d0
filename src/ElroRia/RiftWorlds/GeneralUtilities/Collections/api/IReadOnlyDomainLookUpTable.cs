using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.api
{
    /// <summary>
    /// Values that each cover a domain of keys: from their own key up to the next key in the table's
    /// order. Enumerates the entries in that order.
    /// </summary>
    public interface IReadOnlyDomainLookUpTable<TKey, TValue> : IReadOnlyCollection<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// The value whose domain holds key; false when key comes before the first entry.
        /// </summary>
        bool TryGetValue(TKey key, out TValue value);
    }
}
