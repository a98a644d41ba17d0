namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums
{
    /// <summary>
    /// The moments a tutorial step can act on. At the game's start, once the player's data is loaded,
    /// Init takes each tutorial back to the step it resumes from, START_POINT and ENTRY_POINT follow, and
    /// EXIT_POINT lets a step open the first screen instead of the home screen. UIOpened follows a screen's
    /// opening or data reload, HomeScreen the home screen's opening, QuestProgressChange the quests the
    /// server sent, TUTORIALMESSAGEBOX_CLOSED a tutorial message the player closed; a restart of the
    /// tutorial runs QuestProgressChange and Activate.
    /// </summary>
    public enum TutorialHooks
    {
        Init,
        START_POINT,
        ENTRY_POINT,
        EXIT_POINT,
        Activate,
        UIOpened,
        HomeScreen,
        QuestProgressChange,
        TUTORIALMESSAGEBOX_CLOSED
    }
}
