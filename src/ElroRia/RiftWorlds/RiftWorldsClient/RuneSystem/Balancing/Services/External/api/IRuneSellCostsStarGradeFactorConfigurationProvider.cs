using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the sell value's factors by stars.
    /// </summary>
    public interface IRuneSellCostsStarGradeFactorConfigurationProvider
    {
        RuneSellCostsStarGradeFactorVO[] GetRuneSellCostsStarGradeFactorConfigurations();
    }
}
