using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs
{
    /// <summary>
    /// A quest of the quest configuration: its list, what it counts and how often, and the reward
    /// configuration it grants.
    /// </summary>
    [Serializable]
    public class QuestConfigurationVO
    {
        public int Id;
        public QuestTypes Type;
        public QuestConditionTypes ConditionType;
        public int ConditionRepetitions;
        public int RewardId;
    }
}
