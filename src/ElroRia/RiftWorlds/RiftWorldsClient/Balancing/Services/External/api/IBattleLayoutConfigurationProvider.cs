/*
 * Read-only source of all battle layouts; BattleLayoutConfigurationService copies them on each
 * call.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the configured battle layouts.
    /// </summary>
    public interface IBattleLayoutConfigurationProvider
    {
        IReadyOnlyList<BattleLayoutVO> GetLayouts();
    }
}
