/*
 * Looks a Prime Day offer up by its id in the dictionary the registered provider returns, fetching
 * that provider again on every call and keeping nothing itself.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.Services
{
    /// <summary>
    /// The Prime Day offers by id, from the bound IPrimeDayConfigurationProvider.
    /// </summary>
    public class PrimeDayConfigurationService
    {
        public PrimeDayConfigurationVO GetPrimeDayConfiguration(int configId)
        {
            // An id missing from the dictionary makes the indexer throw KeyNotFoundException.
            return ExternalDependenciesRegistry.Get<IPrimeDayConfigurationProvider>().GetPrimeDayConfigurations()[configId];
        }
    }
}
