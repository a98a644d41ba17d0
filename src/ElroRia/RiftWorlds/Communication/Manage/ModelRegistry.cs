using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Communication.Manage
{
    /// <summary>
    /// Hands out one instance of each model, created on its first Get.
    /// </summary>
    public static class ModelRegistry
    {
        private static readonly Dictionary<Type, object> models = new Dictionary<Type, object>();

        public static T Get<T>() where T : class, new()
        {
            lock (models)
            {
                object model;
                if (!models.TryGetValue(typeof(T), out model))
                {
                    model = new T();
                    models[typeof(T)] = model;
                }
                return (T)model;
            }
        }

        internal static void Reset()
        {
            lock (models)
            {
                models.Clear();
            }
        }
    }
}
