namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums
{
    /// <summary>
    /// The parts of the tutorial.
    /// </summary>
    public enum TutorialGroups
    {
        None,
        StartingGear,
        GAMEPLAY
    }
}
