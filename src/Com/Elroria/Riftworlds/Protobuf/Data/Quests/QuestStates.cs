namespace Com.Elroria.Riftworlds.Protobuf.Data.Quests
{
    /// <summary>
    /// Where a quest stands, in order: in progress, completed (its reward can be collected), claimed. The
    /// files spell some states two ways; the spellings of one state share its value.
    /// </summary>
    public enum QuestStates
    {
        QUEST_STATE_IN_PROGRESS = 0,
        InProgress = QUEST_STATE_IN_PROGRESS,
        QUEST_STATE_COMPLETE = 1,
        Completed = QUEST_STATE_COMPLETE,
        QUEST_STATE_CLAIMED = 2,
        Claimed = QUEST_STATE_CLAIMED
    }
}
