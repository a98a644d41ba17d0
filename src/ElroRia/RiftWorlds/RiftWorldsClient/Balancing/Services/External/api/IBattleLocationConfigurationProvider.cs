/*
 * Read-only source of all battle location configurations, bound to a Unity implementation by
 * GameInitializer.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the configured battle locations.
    /// </summary>
    public interface IBattleLocationConfigurationProvider
    {
        IReadyOnlyList<BattleLocationConfigurationVO> GetLocations();
    }
}
