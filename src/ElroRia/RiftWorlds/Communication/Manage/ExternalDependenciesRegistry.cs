/*
 * Maps a type to one implementation, shared across the process and locked in every call. Bind
 * refuses a second binding for the same type. Rebind overwrites or adds without checking. Get
 * throws when nothing is bound, so a type must be bound before any Get for it. Reset empties the
 * map for code in the same assembly.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Communication.Manage
{
    /// <summary>
    /// Holds the implementations of the client's external interfaces (configuration, platform, camera,
    /// tracking ...), bound by the start and replaced by tools with Rebind.
    /// </summary>
    public static class ExternalDependenciesRegistry
    {
        private static readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();

        public static void Bind<T>(T implementation) where T : class
        {
            lock (bindings)
            {
                if (bindings.ContainsKey(typeof(T)))
                {
                    throw new InvalidOperationException(typeof(T).Name + " is already bound; use Rebind to replace it.");
                }
                // The key is the generic T, not the implementation's runtime type, so Get must use
                // the same T that was bound. A null implementation is stored as given, and Get
                // then returns null for that type.
                bindings[typeof(T)] = implementation;
            }
        }

        public static void Rebind<T>(T implementation) where T : class
        {
            lock (bindings)
            {
                bindings[typeof(T)] = implementation;
            }
        }

        public static T Get<T>() where T : class
        {
            lock (bindings)
            {
                object implementation;
                if (!bindings.TryGetValue(typeof(T), out implementation))
                {
                    throw new InvalidOperationException("Nothing is bound to " + typeof(T).Name + ".");
                }
                return (T)implementation;
            }
        }

        internal static void Reset()
        {
            lock (bindings)
            {
                bindings.Clear();
            }
        }
    }
}
