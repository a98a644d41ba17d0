using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Communication
{
    /// <summary>
    /// Hands out one instance of each service, created on its first Get.
    /// </summary>
    public static class ServiceRegistry
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static T Get<T>() where T : class, new()
        {
            lock (services)
            {
                object service;
                if (!services.TryGetValue(typeof(T), out service))
                {
                    service = new T();
                    services[typeof(T)] = service;
                }
                return (T)service;
            }
        }

        internal static void Reset()
        {
            lock (services)
            {
                services.Clear();
            }
        }
    }
}
