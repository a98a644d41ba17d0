using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.Services.External.api
{
    /// <summary>
    /// The Prime Day offers by id, from the balancing.
    /// </summary>
    public interface IPrimeDayConfigurationProvider
    {
        Dictionary<int, PrimeDayConfigurationVO> GetPrimeDayConfigurations();
    }
}
