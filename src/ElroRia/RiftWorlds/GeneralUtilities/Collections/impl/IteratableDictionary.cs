using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.impl
{
    /// <summary>
    /// A dictionary that keeps one enumerator of its own, so loops over it allocate nothing.
    /// </summary>
    public class IteratableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        private readonly CachedEnumerator cachedEnumerator;

        public IteratableDictionary()
        {
            cachedEnumerator = new CachedEnumerator(this);
        }

        public IteratableDictionary(IEqualityComparer<TKey> comparer) : base(comparer)
        {
            cachedEnumerator = new CachedEnumerator(this);
        }

        /// <summary>
        /// The dictionary's one enumerator, restarted at the first entry. Usable with MoveNext and
        /// Current or in a foreach; a loop started inside another loop over the same dictionary
        /// restarts the outer one too.
        /// </summary>
        public CachedEnumerator GetCachedEnumerator()
        {
            cachedEnumerator.Restart();
            return cachedEnumerator;
        }

        public class CachedEnumerator
        {
            private readonly Dictionary<TKey, TValue> dictionary;
            private Dictionary<TKey, TValue>.Enumerator enumerator;

            internal CachedEnumerator(Dictionary<TKey, TValue> dictionary)
            {
                this.dictionary = dictionary;
                enumerator = dictionary.GetEnumerator();
            }

            public KeyValuePair<TKey, TValue> Current
            {
                get { return enumerator.Current; }
            }

            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }

            /// <summary>
            /// Lets a foreach run over the enumerator itself.
            /// </summary>
            public CachedEnumerator GetEnumerator()
            {
                return this;
            }

            internal void Restart()
            {
                enumerator = dictionary.GetEnumerator();
            }
        }
    }
}
