/*
 * Declares the contract that hands out every rune drop configuration as one RuneDropConfigVO
 * array, which RunesConfigurationService scans for a matching id.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the rune drops.
    /// </summary>
    public interface IRuneDropConfigConfigurationProvider
    {
        RuneDropConfigVO[] GetRuneDropConfigConfigurations();
    }
}
