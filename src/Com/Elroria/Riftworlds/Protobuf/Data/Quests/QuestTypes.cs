namespace Com.Elroria.Riftworlds.Protobuf.Data.Quests
{
    /// <summary>
    /// The quest lists, as the server's protocol names them. The files spell some lists two ways; the
    /// spellings of one list share its value.
    /// </summary>
    public enum QuestTypes
    {
        QUEST_TYPE_DAILY = 0,
        QUEST_TYPE_WEEKLY = 1,
        QuestWeekly = QUEST_TYPE_WEEKLY,
        QUEST_TYPE_MONTHLY = 2,
        QUEST_TYPE_EPIC = 3,
        QUEST_TYPE_GUIDE = 4,
        QuestGuide = QUEST_TYPE_GUIDE
    }
}
