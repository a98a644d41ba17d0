using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the rune power-up tables.
    /// </summary>
    public interface IRuneUpgradeConfigurationProvider
    {
        RuneUpgradeConfigurationVO GetRuneUpgradeConfiguration();
    }
}
