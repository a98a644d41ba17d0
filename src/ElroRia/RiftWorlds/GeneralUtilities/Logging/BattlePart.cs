namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    /// <summary>
    /// The parts of the battle whose log lines are told apart.
    /// </summary>
    public enum BattlePart
    {
        SKILLS = 1
    }
}
