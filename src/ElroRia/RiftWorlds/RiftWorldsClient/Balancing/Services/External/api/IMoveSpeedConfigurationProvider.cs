using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the walking speeds of the move speed tiers.
    /// </summary>
    public interface IMoveSpeedConfigurationProvider
    {
        MoveSpeedConfigurationVO[] LoadMoveSpeedConfigurations();
    }
}
