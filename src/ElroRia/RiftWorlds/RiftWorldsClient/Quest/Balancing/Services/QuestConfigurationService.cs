using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services
{
    /// <summary>
    /// The quest configuration, from the bound IQuestConfigurationProvider.
    /// </summary>
    public class QuestConfigurationService
    {
        /// <summary>
        /// The configuration of a quest id; null for an id the configuration lacks.
        /// </summary>
        public QuestConfigurationVO GetQuest(int questId)
        {
            QuestConfigurationVO quest;
            ExternalDependenciesRegistry.Get<IQuestConfigurationProvider>().GetQuestConfigurations().TryGetValue(questId, out quest);
            return quest;
        }
    }
}
