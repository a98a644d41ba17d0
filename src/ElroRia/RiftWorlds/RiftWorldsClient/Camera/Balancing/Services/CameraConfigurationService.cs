using ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services
{
    /// <summary>
    /// The heroes' camera configuration. No hero has bones of its own configured: the camera cuts to the
    /// bones every hero carries.
    /// </summary>
    public class CameraConfigurationService
    {
        public HeroCameraPriorityConfigurationVO GetHeroPriorityConfiguration(int configurationId)
        {
            return HeroCameraPriorityConfigurationVO.Empty;
        }
    }
}
