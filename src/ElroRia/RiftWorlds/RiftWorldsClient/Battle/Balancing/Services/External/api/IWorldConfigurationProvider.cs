/*
 * Read-only source of all world configurations, bound to a Unity implementation by
 * GameInitializer.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the configured worlds.
    /// </summary>
    public interface IWorldConfigurationProvider
    {
        IReadyOnlyList<WorldConfigurationVO> GetWorlds();
    }
}
