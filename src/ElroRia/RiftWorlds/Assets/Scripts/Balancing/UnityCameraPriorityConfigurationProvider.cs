/*
 * Balancing provider that loads a CameraPriorityConfigurationSO through BaseBalancingProvider's
 * GetData. It hands the camera system the per-hero priority entries.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services.External.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// The heroes' camera priorities of the camera priority configuration asset.
    /// </summary>
    public class UnityCameraPriorityConfigurationProvider : BaseBalancingProvider<CameraPriorityConfigurationSO>, ICameraPriorityConfigurationProvider
    {
        public override string DataObjectPath
        {
            // The path is written inline rather than kept as a public constant.
            get { return "Configuration/Camera/CameraPriorityConfiguration"; }
        }

        public SerializableHeroCameraPriorityConfigurationVO[] GetHeroPriorityConfigurations()
        {
            // The Configurations array is returned directly, without the read-only wrapping the
            // battle providers use.
            return GetData().Configurations;
        }
    }
}
