using Com.Elroria.Riftworlds.Protobuf.Data.Quests;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs
{
    /// <summary>
    /// One of the player's quests as the server keeps it: the quest's configuration id, its list, how
    /// far its condition has been counted and where it stands.
    /// </summary>
    public class QuestVO
    {
        public int Id;
        public QuestTypes Type;
        public QuestStates State;
        public int Progress;
    }
}
