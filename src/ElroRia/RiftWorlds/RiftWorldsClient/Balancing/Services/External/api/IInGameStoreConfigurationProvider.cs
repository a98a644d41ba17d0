using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the in-game store's configuration and its slots by slot.
    /// </summary>
    public interface IInGameStoreConfigurationProvider
    {
        Dictionary<int, InGameStoreSlotConfigurationVO> GetSlotsConfigurations();

        InGameStoreConfigurationVO GetStoreConfiguration();
    }
}
