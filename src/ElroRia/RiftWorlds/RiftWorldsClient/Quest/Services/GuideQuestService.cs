using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services.api;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services
{
    /// <summary>
    /// Guides the player to where a quest can be worked on, through the resolver the bound
    /// IQuestGuideResolverProvider gives for the quest's condition. Once the player is led on, the input
    /// the guide quest banner blocked for its slide-out (BlockingSources.Quest) is released.
    /// </summary>
    public class GuideQuestService
    {
        public bool CanNavigateToQuest(int questId)
        {
            return GetResolver(questId) != null;
        }

        public void GuideToQuest(int questId)
        {
            IQuestGuideResolver resolver = GetResolver(questId);
            if (resolver != null)
            {
                resolver.Guide(ServiceRegistry.Get<QuestConfigurationService>().GetQuest(questId));
            }
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(true, BlockingSources.Quest);
        }

        private static IQuestGuideResolver GetResolver(int questId)
        {
            QuestConfigurationVO quest = ServiceRegistry.Get<QuestConfigurationService>().GetQuest(questId);
            IQuestGuideResolver resolver = null;
            if (quest != null)
            {
                ExternalDependenciesRegistry.Get<IQuestGuideResolverProvider>().GetResolvers().TryGetValue(quest.ConditionType, out resolver);
            }
            return resolver;
        }
    }
}
