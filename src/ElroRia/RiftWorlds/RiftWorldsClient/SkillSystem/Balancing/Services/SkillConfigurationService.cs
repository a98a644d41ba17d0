using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services
{
    /// <summary>
    /// The skill configuration, from the bound ISkillConfigurationProvider.
    /// </summary>
    public class SkillConfigurationService
    {
        public bool TryGetSkillConfiguration(int skillId, out SkillConfigurationVO skill)
        {
            return ExternalDependenciesRegistry.Get<ISkillConfigurationProvider>().GetSkillConfigurations().TryGetValue(skillId, out skill);
        }

        /// <summary>
        /// The configuration of a skill id; null for an id the configuration lacks.
        /// </summary>
        public SkillConfigurationVO GetSkillConfiguration(int skillId)
        {
            SkillConfigurationVO skill;
            TryGetSkillConfiguration(skillId, out skill);
            return skill;
        }
    }
}
