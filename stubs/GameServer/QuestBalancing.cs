// Stand-in for the game server: the quests of the game's own quest configuration asset.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    public partial class GameBalancing
    {
        private readonly Dictionary<int, Quest> quests = new Dictionary<int, Quest>();

        public Quest GetQuest(int id)
        {
            return Find(quests, id, "quest");
        }

        /// <summary>
        /// The guide quest that follows one in the configuration (the next higher id); null after the last.
        /// </summary>
        public Quest GetNextGuideQuest(int id)
        {
            return quests.Values.Where(quest => quest.Type == Quest.Guide && quest.Id > id).OrderBy(quest => quest.Id).FirstOrDefault();
        }

        private void LoadQuests(string resourcesDirectory)
        {
            foreach (JsonElement quest in ReadAsset(resourcesDirectory, "Configuration/QuestConfiguration").GetProperty("Quests").EnumerateArray())
            {
                quests[quest.GetProperty("Id").GetInt32()] = quest.Deserialize<Quest>();
            }
        }

        /// <summary>
        /// A quest: its list, what it counts (the client's QuestConditionTypes name), how often, and the
        /// reward it grants.
        /// </summary>
        public class Quest
        {
            public const string Guide = "QUEST_TYPE_GUIDE";

            public int Id { get; set; }
            public string Type { get; set; }
            public string ConditionType { get; set; }
            public int ConditionRepetitions { get; set; }
            public int RewardId { get; set; }
        }
    }
}
