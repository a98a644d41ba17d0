using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the sell value's factors by rune shape.
    /// </summary>
    public interface IRuneSellCostsPositionFactorConfigurationProvider
    {
        RuneSellCostsPositionFactorVO[] GetRuneSellCostsPositionFactorConfigurations();
    }
}
