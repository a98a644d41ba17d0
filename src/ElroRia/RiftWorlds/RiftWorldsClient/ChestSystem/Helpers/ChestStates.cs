namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers
{
    /// <summary>
    /// Where a chest in a slot stands: locked, waiting for the slot before it, unlocking, ready to open,
    /// opened. The files spell some states several ways; the spellings of one state share its value.
    /// </summary>
    public enum ChestStates
    {
        LOCKED,
        NotStarted = LOCKED,
        Closed = LOCKED,
        InQueue,
        UNLOCKING,
        InProgress = UNLOCKING,
        Available,
        Opened
    }
}
