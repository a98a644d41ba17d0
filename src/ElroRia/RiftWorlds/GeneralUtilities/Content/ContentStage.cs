namespace ElroRia.RiftWorlds.GeneralUtilities.Content
{
    /// <summary>
    /// The stages of the game's content, in the order they are needed: the tutorial's, the core game's,
    /// all of it, and what follows the finished tutorial.
    /// </summary>
    public enum ContentStage
    {
        TUTORIAL,
        Core,
        PREMIUM,
        TutorialCompleted
    }
}
