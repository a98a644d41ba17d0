using System;
using System.Collections.Generic;

namespace Core.Commons.Modularity
{
    /// <summary>
    /// The services the installed modules provide, by interface and by name.
    /// </summary>
    public class DependencyManager
    {
        /// <summary>
        /// The names a module's service takes when it is installed without one.
        /// </summary>
        public enum DefaultNames
        {
            DEFAULT,
            TRACKING
        }

        private readonly Dictionary<string, object> services = new Dictionary<string, object>();

        public void Map(Type serviceType, string name, object service)
        {
            services[Key(serviceType, name)] = service;
        }

        public object Get(Type serviceType, string name)
        {
            object service;
            if (!services.TryGetValue(Key(serviceType, name), out service))
            {
                throw new InvalidOperationException("No module provides " + serviceType.Name + " named " + name + ".");
            }
            return service;
        }

        private static string Key(Type serviceType, string name)
        {
            return serviceType.FullName + "/" + name;
        }
    }
}
