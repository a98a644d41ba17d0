using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves what unequipping costs by stars.
    /// </summary>
    public interface IRuneUnequipCostsConfigurationProvider
    {
        RuneUnequipCostVO[] GetRuneUnequipCostsConfigurations();
    }
}
