using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the skill configuration by skill id.
    /// </summary>
    public interface ISkillConfigurationProvider
    {
        Dictionary<int, SkillConfigurationVO> GetSkillConfigurations();

        void EnsureLoaded();
    }
}
