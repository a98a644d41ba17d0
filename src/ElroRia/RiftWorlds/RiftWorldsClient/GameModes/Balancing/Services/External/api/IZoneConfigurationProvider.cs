using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the configured zones of every game mode.
    /// </summary>
    public interface IZoneConfigurationProvider
    {
        IReadyOnlyList<ZoneConfigurationVO> GetZones();
    }
}
