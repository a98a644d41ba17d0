using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the runes' base sell values by set.
    /// </summary>
    public interface IRuneSellCostsSetConfigurationProvider
    {
        RuneSellCostsSetVO[] GetRuneSellCostsSetConfigurations();
    }
}
