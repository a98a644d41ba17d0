using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services
{
    /// <summary>
    /// The heroes' camera configuration: the bones of a hero configuration the camera may cut to, with
    /// their priorities per trigger, as the camera priority configuration gives them.
    /// </summary>
    public class CameraConfigurationService
    {
        public HeroCameraPriorityConfigurationVO GetHeroPriorityConfiguration(int configurationId)
        {
            HeroCameraPriorityConfigurationVO configuration = new HeroCameraPriorityConfigurationVO();
            foreach (SerializableHeroCameraPriorityConfigurationVO hero in ExternalDependenciesRegistry.Get<ICameraPriorityConfigurationProvider>().GetHeroPriorityConfigurations())
            {
                if (hero.HeroId == configurationId)
                {
                    foreach (HeroCameraPriorityEntryVO entry in hero.Entries)
                    {
                        configuration.SetBonePriority(entry.TriggerType, entry.BoneName, entry.Priority);
                    }
                }
            }
            return configuration;
        }
    }
}
