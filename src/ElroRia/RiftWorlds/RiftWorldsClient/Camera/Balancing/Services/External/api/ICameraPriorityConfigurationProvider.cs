using ElroRia.RiftWorlds.Assets.Scripts.Config;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services.External.api
{
    /// <summary>
    /// Gives the heroes' camera priorities: for each hero configuration, the bones the camera may cut
    /// to with their priorities, per trigger.
    /// </summary>
    public interface ICameraPriorityConfigurationProvider
    {
        SerializableHeroCameraPriorityConfigurationVO[] GetHeroPriorityConfigurations();
    }
}
