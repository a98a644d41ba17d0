using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the quest configuration by quest id.
    /// </summary>
    public interface IQuestConfigurationProvider
    {
        Dictionary<int, QuestConfigurationVO> GetQuestConfigurations();
    }
}
