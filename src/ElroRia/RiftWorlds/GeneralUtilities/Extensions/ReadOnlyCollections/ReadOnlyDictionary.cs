/*
 * Forwards every read to the wrapped dictionary and offers no way to add, change or remove
 * entries. Whoever holds the wrapped dictionary still can change it. A missing key behaves as the
 * wrapped dictionary's indexer does, while TryGetValue returns false. Enumeration is the wrapped
 * dictionary's own enumerator, so changing the dictionary during a walk fails as it would there.
 */
using System.Collections;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.Extensions.ReadOnlyCollections
{
    /// <summary>
    /// A read-only view of a dictionary: later changes to the dictionary show through it.
    /// </summary>
    public class ReadOnlyDictionary<TKey, TValue> : Collections.api.IReadOnlyDictionary<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> dictionary;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // There is no null check, so a null argument fails only at the first member used.
            this.dictionary = dictionary;
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public TValue this[TKey key]
        {
            get { return dictionary[key]; }
        }

        public IEnumerable<TKey> Keys
        {
            get { return dictionary.Keys; }
        }

        public IEnumerable<TValue> Values
        {
            get { return dictionary.Values; }
        }

        public bool ContainsKey(TKey key)
        {
            return dictionary.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return dictionary.TryGetValue(key, out value);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
