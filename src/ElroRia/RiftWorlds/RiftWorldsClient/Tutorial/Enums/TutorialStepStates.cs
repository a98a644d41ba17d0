namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums
{
    /// <summary>
    /// Where a tutorial step stands: waiting, running, done. A single step spells them Pending, Active and
    /// Completed, a group of steps NEW, IN_PROGRESS and FINISHED; the spellings of one state share its value.
    /// </summary>
    public enum TutorialStepStates
    {
        Pending = 0,
        NEW = Pending,
        Active = 1,
        IN_PROGRESS = Active,
        Completed = 2,
        FINISHED = Completed
    }
}
