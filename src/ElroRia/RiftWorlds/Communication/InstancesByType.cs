/*
 * Keeps a lazily filled map from a type to one instance of it, and locks on the map in every call
 * so threads can share it. Get creates and stores an instance the first time a type is asked for
 * and returns the stored one after that. Remove drops a type, so the next Get makes a fresh
 * instance. Snapshot copies the pairs out, so callers can walk them while the map changes. Clear
 * empties the map.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Communication
{
    /// <summary>
    /// One instance of each type, made on its first Get: what the service, model and signal registries keep.
    /// </summary>
    internal sealed class InstancesByType
    {
        private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public T Get<T>() where T : class, new()
        {
            lock (instances)
            {
                object instance;
                if (!instances.TryGetValue(typeof(T), out instance))
                {
                    instance = new T();
                    instances[typeof(T)] = instance;
                }
                return (T)instance;
            }
        }

        public void Remove(Type type)
        {
            lock (instances)
            {
                instances.Remove(type);
            }
        }

        public KeyValuePair<Type, object>[] Snapshot()
        {
            lock (instances)
            {
                // The copy is made inside the lock, so the array is one consistent set of pairs
                // even while another thread calls Get.
                return new List<KeyValuePair<Type, object>>(instances).ToArray();
            }
        }

        public void Clear()
        {
            lock (instances)
            {
                instances.Clear();
            }
        }
    }
}
