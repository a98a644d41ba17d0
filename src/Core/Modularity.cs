using System;
using System.Collections.Generic;
using Core.Commons.Modularity;

namespace Core
{
    /// <summary>
    /// Installs the core framework's modules and hands out the services they provide.
    /// </summary>
    public static class Modularity
    {
        private static DependencyManager dependencies = new DependencyManager();

        public static TModule InstallModule<TModule>() where TModule : CoreModule, new()
        {
            return InstallModule<TModule>(DependencyManager.DefaultNames.DEFAULT);
        }

        public static TModule InstallModule<TModule>(Enum name) where TModule : CoreModule, new()
        {
            TModule module = new TModule();
            module.Install(name.ToString());
            return module;
        }

        /// <summary>
        /// Modules install at once, so everything installed so far is ready when the callback is added.
        /// </summary>
        public static void AddOnReadyCallback(Action callback)
        {
            callback();
        }

        public static TService GetService<TService>() where TService : class
        {
            return GetService<TService>(DependencyManager.DefaultNames.DEFAULT);
        }

        public static TService GetService<TService>(Enum name) where TService : class
        {
            return (TService)dependencies.Get(typeof(TService), name.ToString());
        }

        public static void MapService<TService>(TService service) where TService : class
        {
            MapService(service, DependencyManager.DefaultNames.DEFAULT);
        }

        public static void MapService<TService>(TService service, Enum name) where TService : class
        {
            MapService(service, name.ToString());
        }

        /// <summary>
        /// Maps a service under the name its module was installed with.
        /// </summary>
        internal static void MapService<TService>(TService service, string name) where TService : class
        {
            dependencies.Map(typeof(TService), name, service);
        }

        internal static void Reset()
        {
            dependencies = new DependencyManager();
        }
    }
}
