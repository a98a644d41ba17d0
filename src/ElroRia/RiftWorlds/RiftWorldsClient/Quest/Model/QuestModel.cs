using System.Collections.Generic;
using System.Linq;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model
{
    /// <summary>
    /// The player's quests as the server last sent them, by quest id.
    /// </summary>
    public class QuestModel : BaseModel
    {
        private readonly Dictionary<int, QuestVO> quests = new Dictionary<int, QuestVO>();

        /// <summary>
        /// Replaces the quests of the lists the server sent.
        /// </summary>
        public void SetQuests(IList<QuestTypes> types, IList<QuestVO> newQuests)
        {
            List<int> stale = new List<int>();
            foreach (KeyValuePair<int, QuestVO> quest in quests)
            {
                if (types.Contains(quest.Value.Type))
                {
                    stale.Add(quest.Key);
                }
            }
            foreach (int id in stale)
            {
                quests.Remove(id);
            }
            foreach (QuestVO quest in newQuests)
            {
                quests[quest.Id] = quest;
            }
        }

        public int NumberOfCompletedDailyQuests
        {
            get { return GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_DAILY, QuestStates.Completed).Count; }
        }

        public int NumberOfCompletedWeeklyQuests
        {
            get { return GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_WEEKLY, QuestStates.Completed).Count; }
        }

        public int NumberOfCompletedMonthlyQuests
        {
            get { return GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_MONTHLY, QuestStates.Completed).Count; }
        }

        public int NumberOfCompletedEpicQuests
        {
            get { return GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_EPIC, QuestStates.Completed).Count; }
        }

        /// <summary>
        /// The quests of a list, by quest id.
        /// </summary>
        public IEnumerable<KeyValuePair<int, QuestVO>> GetQuestsOfType(QuestTypes type)
        {
            foreach (KeyValuePair<int, QuestVO> quest in quests.OrderBy(quest => quest.Key))
            {
                if (quest.Value.Type == type)
                {
                    yield return quest;
                }
            }
        }

        /// <summary>
        /// The quests of a list in one state, by quest id.
        /// </summary>
        public List<QuestVO> GetQuestsOfTypeWithStates(QuestTypes type, QuestStates state)
        {
            List<QuestVO> result = new List<QuestVO>();
            foreach (KeyValuePair<int, QuestVO> quest in GetQuestsOfType(type))
            {
                if (quest.Value.State == state)
                {
                    result.Add(quest.Value);
                }
            }
            result.Sort((a, b) => a.Id.CompareTo(b.Id));
            return result;
        }

        /// <summary>
        /// The completed quests, whose rewards wait to be collected, of every list but the guide.
        /// </summary>
        public int GetNumberOfCompletedQuestsExcludingGuide()
        {
            int count = 0;
            foreach (KeyValuePair<int, QuestVO> quest in quests)
            {
                if (quest.Value.Type != QuestTypes.QUEST_TYPE_GUIDE && quest.Value.State == QuestStates.Completed)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
