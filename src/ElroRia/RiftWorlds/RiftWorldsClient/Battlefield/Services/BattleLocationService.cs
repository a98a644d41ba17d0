using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// The battle locations, from the bound IBattleLocationConfigurationProvider.
    /// </summary>
    public class BattleLocationService
    {
        public IReadyOnlyList<BattleLocationConfigurationVO> GetAllLocations()
        {
            return ExternalDependenciesRegistry.Get<IBattleLocationConfigurationProvider>().GetLocations();
        }

        /// <summary>
        /// The location of an id; null for an id the configuration lacks.
        /// </summary>
        public BattleLocationConfigurationVO GetLocation(int locationId)
        {
            foreach (BattleLocationConfigurationVO location in GetAllLocations())
            {
                if (location.Id == locationId)
                {
                    return location;
                }
            }
            return null;
        }
    }
}
