/*
 * Read-only source of all battle configurations; GameInitializer binds a Unity implementation to
 * it at startup.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the configured battles.
    /// </summary>
    public interface IBattleConfigurationProvider
    {
        IReadyOnlyList<BattleConfigurationVO> GetBattles();
    }
}
