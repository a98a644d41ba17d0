using Core.Localization;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services
{
    /// <summary>
    /// A quest's texts follow what it counts: its name is the string quest_name_CONDITION and its
    /// description quest_description_CONDITION, with the count to reach as {0}.
    /// </summary>
    public class QuestTextIdService
    {
        public string LocalizeName(int questId)
        {
            QuestConfigurationVO quest = ServiceRegistry.Get<QuestConfigurationService>().GetQuest(questId);
            return Localize.Text("quest_name_" + quest.ConditionType, quest.ConditionRepetitions);
        }

        public string LocalizeDescription(int questId)
        {
            QuestConfigurationVO quest = ServiceRegistry.Get<QuestConfigurationService>().GetQuest(questId);
            return Localize.Text("quest_description_" + quest.ConditionType, quest.ConditionRepetitions);
        }
    }
}
