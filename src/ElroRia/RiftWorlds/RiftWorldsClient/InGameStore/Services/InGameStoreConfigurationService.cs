/*
 * Reads the store configuration from the provider on every call without caching, so
 * IInGameStoreConfigurationProvider must already be bound when it runs.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services
{
    /// <summary>
    /// The in-game store's configuration, from the bound IInGameStoreConfigurationProvider.
    /// </summary>
    public class InGameStoreConfigurationService
    {
        public InGameStoreConfigurationVO GetStoreConfiguration()
        {
            return ExternalDependenciesRegistry.Get<IInGameStoreConfigurationProvider>().GetStoreConfiguration();
        }
    }
}
