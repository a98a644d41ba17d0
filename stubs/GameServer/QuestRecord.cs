// Stand-in for the game server: one of a player's quests as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// A quest: the quest configuration's id, its list and state (the client's QuestTypes and QuestStates
    /// names) and how far its condition has been counted.
    /// </summary>
    public class QuestRecord
    {
        public const string InProgress = "QUEST_STATE_IN_PROGRESS";
        public const string Complete = "QUEST_STATE_COMPLETE";
        public const string Claimed = "QUEST_STATE_CLAIMED";

        public int Id { get; set; }

        public string Type { get; set; }

        public string State { get; set; }

        public int Progress { get; set; }
    }
}
